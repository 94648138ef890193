/*
 * One trace record: where it was written (machine, process, thread, class and method), its
 * message, severity and timestamp. ActivityId groups records by activity, and MethodTraceId
 * matches the id that MethodSummary keeps with its enter and exit records.
 */
using System;

namespace CashStar.Entity
{
    public class Log
    {
        public long Id { get; set; }

        public Guid ActivityId { get; set; }

        public string AppDomainName { get; set; }

        public string BaseClassName { get; set; }

        public string ClassName { get; set; }

        public string ContextData { get; set; }

        public string MachineName { get; set; }

        public string Message { get; set; }

        public string MethodName { get; set; }

        public Guid MethodTraceId { get; set; }

        public string ProcessId { get; set; }

        public string ProcessName { get; set; }

        public string ThreadId { get; set; }

        public string ThreadName { get; set; }

        public DateTime Timestamp { get; set; }

        public int EventId { get; set; }

        public int Priority { get; set; }

        public string Severity { get; set; }

        public string Title { get; set; }

    }
}
