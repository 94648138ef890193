/*
 * Defines the traced call event, its interface, and the mode and severity enums. The host fills
 * one MMSEvent per run with new event and transaction ids, and EventServiceHelper prints those ids
 * and the mode in every entry that has an event.
 */
using System;

namespace Obvifen.MMS.Entities.Performance
{
    using Obvifen.MMS.Entities.Performance.Interfaces;

    public enum Mode
    {
        PreServiceCall,
        PostServiceCall,
        Exception
    }

    public enum Severity
    {
        Debug,
        Critical
    }

    /// <summary>
    /// An event of a service call, traced by MARS.
    /// </summary>
    public class MMSEvent : IEvent
    {
        /// <summary>
        /// The parent link lets an event point to an enclosing call.
        /// </summary>
        public MMSEvent ParentEvent { get; set; }

        public Guid EventID { get; set; }

        public Guid TransactionID { get; set; }

        public int ServiceID { get; set; }

        public string ClientName { get; set; }

        public DateTime StartDateTime { get; set; }

        /// <summary>
        /// This is nullable and left unset by the host, so an event can be logged before it has an
        /// end time.
        /// </summary>
        public DateTime? EndDateTime { get; set; }

        public Mode Mode { get; set; }
    }
}

namespace Obvifen.MMS.Entities.Performance.Interfaces
{
    using Obvifen.MMS.Entities.Performance;

    public interface IEvent
    {
        MMSEvent ParentEvent { get; set; }

        Guid EventID { get; set; }

        Guid TransactionID { get; set; }

        int ServiceID { get; set; }

        string ClientName { get; set; }

        DateTime StartDateTime { get; set; }

        DateTime? EndDateTime { get; set; }

        Mode Mode { get; set; }
    }
}
