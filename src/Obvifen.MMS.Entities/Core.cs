/*
 * Defines the status returned by a service call, a name/value pair and an empty web service
 * request, all used by the order entities.
 */
using System.Collections.ObjectModel;

namespace Obvifen.MMS.Entities.Core
{
    /// <summary>
    /// The status of an MMS service call.
    /// </summary>
    public class ServiceStatus
    {
        public int StatusCode { get; set; }

        public string StatusMessage { get; set; }

        public Collection<string> DetailedMessage { get; set; }
    }
}

namespace Obvifen.MMS.Entities.Common
{
    public class WebServiceRequest
    {
    }

    public class NameValueParameter
    {
        public string parameterName { get; set; }

        public string parameterValue { get; set; }
    }
}
