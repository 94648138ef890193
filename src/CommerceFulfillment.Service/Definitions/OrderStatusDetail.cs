namespace CommerceFulfillment.Service {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.awardhq.com/objects/Order")]
    public partial class OrderStatusDetail {
        
        private string obvifenOrderNumberField;
        
        private string clientOrderNumberField;
        
        private string orderMerchantField;
        
        private string orderTypeField;
        
        private string orderMethodField;
        
        private string orderEnteredDateField;
        
        private string orderEnteredTimeField;
        
        private string orderStatusField;
        
        private string clientReference1Field;
        
        private string clientReference2Field;
        
        private ReturnOrderDetail returnOrderDetailField;
        
        private ParticipantIdentification participantIdentificationField;
        
        private ShipToGroupStatus[] shipToGroupStatusesField;
        
        private PaymentSummary paymentSummaryField;
        
        private OrderPaymentDetail[] orderPaymentDetailsField;
        
        private string orderPricingField;
        
        private float? orderAdditionalFeesPriceField;
        
        private bool orderAdditionalFeesPriceFieldSpecified;
        
        private float? orderPriceTotalField;
        
        private bool orderPriceTotalFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ObvifenOrderNumber {
            get {
                return this.obvifenOrderNumberField;
            }
            set {
                this.obvifenOrderNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClientOrderNumber {
            get {
                return this.clientOrderNumberField;
            }
            set {
                this.clientOrderNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OrderMerchant {
            get {
                return this.orderMerchantField;
            }
            set {
                this.orderMerchantField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OrderType {
            get {
                return this.orderTypeField;
            }
            set {
                this.orderTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OrderMethod {
            get {
                return this.orderMethodField;
            }
            set {
                this.orderMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OrderEnteredDate {
            get {
                return this.orderEnteredDateField;
            }
            set {
                this.orderEnteredDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OrderEnteredTime {
            get {
                return this.orderEnteredTimeField;
            }
            set {
                this.orderEnteredTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OrderStatus {
            get {
                return this.orderStatusField;
            }
            set {
                this.orderStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClientReference1 {
            get {
                return this.clientReference1Field;
            }
            set {
                this.clientReference1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClientReference2 {
            get {
                return this.clientReference2Field;
            }
            set {
                this.clientReference2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ReturnOrderDetail ReturnOrderDetail {
            get {
                return this.returnOrderDetailField;
            }
            set {
                this.returnOrderDetailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ParticipantIdentification ParticipantIdentification {
            get {
                return this.participantIdentificationField;
            }
            set {
                this.participantIdentificationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ShipToGroupStatuses", IsNullable=true)]
        public ShipToGroupStatus[] ShipToGroupStatuses {
            get {
                return this.shipToGroupStatusesField;
            }
            set {
                this.shipToGroupStatusesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PaymentSummary PaymentSummary {
            get {
                return this.paymentSummaryField;
            }
            set {
                this.paymentSummaryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OrderPaymentDetails", IsNullable=true)]
        public OrderPaymentDetail[] OrderPaymentDetails {
            get {
                return this.orderPaymentDetailsField;
            }
            set {
                this.orderPaymentDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OrderPricing {
            get {
                return this.orderPricingField;
            }
            set {
                this.orderPricingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public float? OrderAdditionalFeesPrice {
            get {
                return this.orderAdditionalFeesPriceField;
            }
            set {
                this.orderAdditionalFeesPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OrderAdditionalFeesPriceSpecified {
            get {
                return this.orderAdditionalFeesPriceFieldSpecified;
            }
            set {
                this.orderAdditionalFeesPriceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public float? OrderPriceTotal {
            get {
                return this.orderPriceTotalField;
            }
            set {
                this.orderPriceTotalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OrderPriceTotalSpecified {
            get {
                return this.orderPriceTotalFieldSpecified;
            }
            set {
                this.orderPriceTotalFieldSpecified = value;
            }
        }
    }
}
