/*
 * Sender, recipient and body of an egc's message, each serialized as an XML attribute of its
 * element.
 */
using System;
using System.Xml.Serialization;

namespace CashStar.Entity
{
    [Serializable]
    [XmlTypeAttribute()]
    public class MessageInfo
    {

        [XmlAttribute()]
        public string from { get; set; }

        [XmlAttribute()]
        public string to { get; set; }

        [XmlAttribute()]
        public string body {  get; set; }
    }
}
