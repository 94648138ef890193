/*
 * Maps an egc element for XmlSerializer. Scalar fields are read and written as XML attributes,
 * while delivery, message and additional_content become child elements of their own types. None of
 * the attributes gives a name, so each lowercase property name is used as the XML name unchanged.
 */
using System;
using System.Xml.Serialization;

namespace CashStar.Entity
{
    [Serializable]
    [XmlTypeAttribute()]
    public class egc
    {
        [XmlAttributeAttribute()]
        public string merchant_code { get; set; }

        /// <summary>
        /// Balances are decimals, so the attribute must hold a plain number such as 25.00; text
        /// that does not parse makes deserialization fail.
        /// </summary>
        [XmlAttributeAttribute()]
        public decimal initial_balance { get; set; }

        [XmlAttributeAttribute()]
        public string egc_code { get; set; }

        [XmlAttributeAttribute()]
        public string egc_number { get; set; }

        [XmlAttributeAttribute()]
        public string currency { get; set; }

        [XmlAttributeAttribute()]
        public string challenge { get; set; }

        [XmlAttributeAttribute()]
        public string challenge_description { get; set; }

        [XmlAttributeAttribute()]
        public string status { get; set; }

        [XmlAttributeAttribute()]
        public string country_issued { get; set; }

        /// <summary>
        /// balance_last_updated and viewed stay as raw strings, so they are not parsed as a date or
        /// a boolean when read.
        /// </summary>
        [XmlAttributeAttribute()]
        public string balance_last_updated { get; set; }

        [XmlAttributeAttribute()]
        public string url { get; set; }

        [XmlAttributeAttribute()]
        public string challenge_type { get; set; }

        [XmlAttributeAttribute()]
        public decimal current_balance { get; set; }

        /// <summary>
        /// As a bool attribute, this accepts only true, false, 1 or 0 in the XML.
        /// </summary>
        [XmlAttributeAttribute()]
        public bool active { get; set; }

        [XmlAttributeAttribute()]
        public string faceplate_code { get; set; }

        [XmlAttributeAttribute()]
        public string viewed { get; set; }

        [XmlAttributeAttribute()]
        public string thesaurus_code { get; set; }

        /// <summary>
        /// This and the next two properties have no attribute marker, so each is serialized as a
        /// child element named after the property.
        /// </summary>
        public DeliveryInfo delivery { get; set; }

        public MessageInfo message { get; set; }

        public AdditionalContent additional_content { get; set; }

        [XmlAttributeAttribute()]
        public string promo_code { get; set; }

        [XmlAttributeAttribute()]
        public string template_code { get; set; }

        [XmlAttributeAttribute()]
        public string bypassed_challenge_url { get; set; }

        [XmlAttributeAttribute()]
        public string access_code { get; set; }

        [XmlAttributeAttribute()]
        public string barcode_suffix { get; set; }

        [XmlAttributeAttribute()]
        public string language_code { get; set; }

        [XmlAttributeAttribute()]
        public string email_template_code { get; set; }

    }
}
