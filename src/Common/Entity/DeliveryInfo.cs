/*
 * Delivery details of an egc (method, target, scheduled time, deliverer and status), each written
 * as an XML attribute.
 */
using System;
using System.Xml.Serialization;

namespace CashStar.Entity
{
    [Serializable]
    [XmlTypeAttribute()]
    public class DeliveryInfo {

        [XmlAttribute()]
        public string method { get; set; }

        [XmlAttribute()]
        public string target { get; set; }

        /// <summary>
        /// Because this is a DateTime, XmlSerializer reads and writes it in XML date-time format.
        /// </summary>
        [XmlAttribute()]
        public System.DateTime scheduled { get; set; }

        [XmlAttribute()]
        public string delivered_by { get; set; }

        [XmlAttributeAttribute()]
        public string status { get; set; }
    }
}
