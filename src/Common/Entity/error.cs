/*
 * Error reply with a message, an error code, an HTTP code and a transaction id, all XML
 * attributes; http_code is kept as text.
 */
using System.Xml.Serialization;

namespace CashStar.Entity
{
    public class error
    {
        [XmlAttribute()]
        public string message { get; set; }

        [XmlAttribute()]
        public string error_code { get; set; }

        [XmlAttribute()]
        public string http_code { get; set; }

        [XmlAttribute()]
        public string transaction_id { get; set; }
    }
}
