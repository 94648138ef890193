/*
 * Pairs the enter and exit trace records of one method call with their timestamps, and reports the
 * call's elapsed time.
 */
using System;

namespace CashStar.Entity
{
    public class MethodSummary
    {
        public Guid MethodTraceId { get; set; }

        public Log EnterLog { get; set; }

        public Log ExitLog { get; set; }

        public DateTime EnterTimestamp { get; set; }

        public DateTime ExitTimestamp { get; set; }

        public double Duration
        {
            get
            {
                double duration = 0;

                DateTime begin = this.EnterTimestamp;
                DateTime end = this.ExitTimestamp;

                // The result is in seconds: enter at 12:00:00.250 and exit at 12:00:01.000 give
                // 0.75.
                TimeSpan dif = new TimeSpan(end.Ticks - begin.Ticks);
                duration = dif.TotalSeconds;

                return duration;
            }
        }

    }
}
