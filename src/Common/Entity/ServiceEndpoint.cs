/*
 * Endpoint URL with its API key and security token, keyed by an integer id.
 */
namespace CashStar.Entity
{
    public class ServiceEndpoint
    {
        public int Id { get; set; }

        public string SecurityToken { get; set; }

        public string APIKey { get; set; }

        public string EndpointUrl { get; set; }
    }
}
