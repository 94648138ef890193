/*
 * Holds a time window and the activity summaries inside it. Duration is end minus begin, and
 * Activities is created empty on first read, so it never returns null.
 */
using System;
using System.Collections.ObjectModel;

namespace CashStar.Entity
{
    public class LogSummary
    {
        private Collection<ActivitySummary> activities;

        public DateTime BeginTimestamp { get; set; }

        public DateTime EndTimestamp { get; set; }

        public TimeSpan Duration
        {
            get
            {
                DateTime begin = this.BeginTimestamp;
                DateTime end = this.EndTimestamp;
                // Recomputed on each read. If both timestamps are unset, both are
                // DateTime.MinValue and the result is zero.
                return new TimeSpan(end.Ticks - begin.Ticks);
            }
        }

        public Collection<ActivitySummary> Activities
        {
            get
            {
                if (this.activities == null) { this.activities = new Collection<ActivitySummary>(); }
                return this.activities;
            }
        }

    }
}
