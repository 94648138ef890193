/*
 * Groups method call summaries under one activity id; MethodCalls is created empty on first read,
 * so callers can add to it without assigning it first.
 */
using System;
using System.Collections.ObjectModel;

namespace CashStar.Entity
{
    public class ActivityMethodSummary
    {
        private Collection<MethodSummary> methodCalls;

        public Guid ActivityId { get; set; }

        public Collection<MethodSummary> MethodCalls
        {
            get
            {
                if (this.methodCalls == null) { this.methodCalls = new Collection<MethodSummary>(); }
                return this.methodCalls;
            }
        }
    }
}
