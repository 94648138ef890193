/*
 * Describes one activity by its description and its begin and end times, and derives the elapsed
 * time from them as a TimeSpan and as seconds.
 */
using System;

namespace CashStar.Entity
{
    public class ActivitySummary
    {
        public Guid ActivityId { get; set; }

        public string Description { get; set; }

        public DateTime BeginTimestamp { get; set; }

        public DateTime EndTimestamp { get; set; }

        public TimeSpan Duration
        {
            get
            {
                DateTime begin = this.BeginTimestamp;
                DateTime end = this.EndTimestamp;
                return new TimeSpan(end.Ticks - begin.Ticks);
            }
        }

        public double DurationInSeconds
        {
            get
            {
                double duration = 0;

                DateTime begin = this.BeginTimestamp;
                DateTime end = this.EndTimestamp;

                // End minus begin in ticks. An end earlier than the begin gives a negative value:
                // begin 10:00:05 and end 10:00:02 give -3.0.
                TimeSpan dif = new TimeSpan(end.Ticks - begin.Ticks);
                duration = dif.TotalSeconds;

                return duration;
            }
        }

    }
}
