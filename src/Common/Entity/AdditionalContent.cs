/*
 * XML-serializable pair of a content type and its content, both written as XML attributes.
 */
using System;
using System.Xml.Serialization;

namespace CashStar.Entity
{
    [Serializable]
    [XmlTypeAttribute()]
    public class AdditionalContent
    {
        [XmlAttribute()]
        public string type { get; set; }

        [XmlAttribute()]
        public string content { get; set; }
    }
}
