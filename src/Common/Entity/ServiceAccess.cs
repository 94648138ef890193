/*
 * Links a service and method name to a consumer, an API token GUID and an IP filter string.
 */
using System;

namespace CashStar.Entity
{
    public class ServiceAccess
    {
        public long Id { get; set; }

        public string ServiceName { get; set; }

        public string MethodName { get; set; }

        public string ConsumerName { get; set; }

        public Guid APIToken { get; set; }

        public string IPFilter { get; set; }

    }
}
