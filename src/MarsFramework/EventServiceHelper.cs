/*
 * Writes trace entries to standard error, one line of timestamp, severity, title, app domain and
 * event ids, followed by an optional body. A string body is written as given; any other object is
 * turned into XML with XmlSerializer. It also derives a numeric id from a service code.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Obvifen.MMS.Entities.Performance;
using Obvifen.MMS.Entities.Performance.Interfaces;

namespace MarsFramework.Helpers
{
    /// <summary>
    /// Writes the MARS trace: one entry per call on standard error.
    /// </summary>
    public static class EventServiceHelper
    {
        public static void MakeLogEntry(string title, IEvent iEvent, string appDomainName, object data, Severity severity)
        {
            // A string is logged as it is; other data is serialized to XML, and null data gives a
            // header with no body.
            Write(title, iEvent, appDomainName, severity, data as string ?? ToXml(data));
        }

        public static void MakeLogEntry(string title, IEvent iEvent, Exception exception, string appDomainName, Severity severity)
        {
            Write(title, iEvent, appDomainName, severity, exception == null ? null : exception.ToString());
        }

        public static void CreateEvent(MMSEvent mmsEvent)
        {
            Write("Event", mmsEvent, AppDomain.CurrentDomain.FriendlyName, Severity.Debug, ToXml(mmsEvent));
        }

        /// <summary>
        /// Gives each service code its own stable id.
        /// </summary>
        public static int GetServiceIdFromServiceCode(string serviceCode)
        {
            // This is a 31-multiplier string hash. "A" gives 17*31+65 = 592, and "AB" gives
            // 592*31+66 = 18418. Null or empty gives 17. The same code always gives the same id,
            // but different codes can collide.
            int id = 17;
            foreach (char c in serviceCode ?? string.Empty)
            {
                id = unchecked(id * 31 + c);
            }
            // Clearing the sign bit keeps the id non-negative after unchecked overflow.
            return id & int.MaxValue;
        }

        private static string ToXml(object data)
        {
            if (data == null) return null;
            var writer = new StringWriter();
            new XmlSerializer(data.GetType()).Serialize(writer, data);
            return writer.ToString();
        }

        private static void Write(string title, IEvent iEvent, string appDomainName, Severity severity, string data)
        {
            var entry = new StringBuilder();
            // The "o" format writes the local time in round-trip ISO 8601 form.
            entry.AppendFormat("{0:o} [{1}] {2} ({3}", DateTime.Now, severity, title, appDomainName);
            // Without an event, the header closes right after the app domain name.
            if (iEvent != null)
            {
                entry.AppendFormat(", event {0}, transaction {1}, {2}", iEvent.EventID, iEvent.TransactionID, iEvent.Mode);
            }
            entry.Append(")");
            if (data != null)
            {
                entry.AppendLine().Append(data);
            }
            Console.Error.WriteLine(entry.ToString());
        }
    }
}
