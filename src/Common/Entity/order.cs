/*
 * Root XML element for an order, carrying its identifiers and status as attributes. Each egc is
 * written as a repeated egc element directly under the order, with no wrapper element.
 */
using System;
using System.Xml.Serialization;
using CashStar.Utilities;

using System.Collections.ObjectModel;


namespace CashStar.Entity
{
    [Serializable]
    [XmlTypeAttribute()]
    [XmlRoot]
    public class order
    {
        [XmlAttribute()]
        public string order_number { get; set; }

        [XmlAttribute()]
        public string transaction_id { get; set; }

        [XmlAttribute()]
        public string audit_number { get; set; }

        [XmlAttributeAttribute()]
        public string language_code { get; set; }

        [XmlAttribute()]
        public string email_template_code { get; set; }

        [XmlAttribute()]
        public string order_status { get; set; }

        [XmlElement("egc")]
        public Collection<egc> egc { get; set; }

        /// <summary>
        /// Payment has no members, so when set it serializes as an empty payment element, and when
        /// null it is left out.
        /// </summary>
        public Payment payment { get; set; }
    }

    public class Payment
    {


    }
}
