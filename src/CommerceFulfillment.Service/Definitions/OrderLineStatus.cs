namespace CommerceFulfillment.Service {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.awardhq.com/objects/Order")]
    public partial class OrderLineStatus {
        
        private string obvifenOrderLineNumberField;
        
        private string obvifenOrderLineLevelNumberField;
        
        private string clientOrderLineNumberField;
        
        private ReturnOrderItemDetail returnOrderItemDetailField;
        
        private string sourceCodeField;
        
        private string catalogItemNumberField;
        
        private string catalogItemDescriptionField;
        
        private string orderLineSummaryStatusField;
        
        private int effectiveOrderLineTotalQuantityField;
        
        private int orderLineTotalQuantityField;
        
        private int canceledQuantityField;
        
        private int inWareHouseQuantityField;
        
        private int backOrderedQuantityField;
        
        private int returnQuantityField;
        
        private int returnRecievedQuantityField;
        
        private float unitPriceItemField;
        
        private float unitPriceShippingField;
        
        private float unitPriceTaxField;
        
        private float unitPriceOtherField;
        
        private float unitPriceTotalField;
        
        private float orderLinePriceTotalField;
        
        private int shippedQuantityField;
        
        private string requestedShipMethodField;
        
        private OrderItemShippingInfo[] orderItemShippingInfosField;
        
        private OrderItemCustomization[] orderItemCustomizationsField;
        
        private ParticipantRequestOptions participantRequestOptionsField;
        
        private OrderLineStatusUnitPriceDetail[] orderLineStatusUnitPriceDetailsField;
        
        private string expectedBackorderReleaseDateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ObvifenOrderLineNumber {
            get {
                return this.obvifenOrderLineNumberField;
            }
            set {
                this.obvifenOrderLineNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ObvifenOrderLineLevelNumber {
            get {
                return this.obvifenOrderLineLevelNumberField;
            }
            set {
                this.obvifenOrderLineLevelNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClientOrderLineNumber {
            get {
                return this.clientOrderLineNumberField;
            }
            set {
                this.clientOrderLineNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ReturnOrderItemDetail ReturnOrderItemDetail {
            get {
                return this.returnOrderItemDetailField;
            }
            set {
                this.returnOrderItemDetailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SourceCode {
            get {
                return this.sourceCodeField;
            }
            set {
                this.sourceCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CatalogItemNumber {
            get {
                return this.catalogItemNumberField;
            }
            set {
                this.catalogItemNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CatalogItemDescription {
            get {
                return this.catalogItemDescriptionField;
            }
            set {
                this.catalogItemDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OrderLineSummaryStatus {
            get {
                return this.orderLineSummaryStatusField;
            }
            set {
                this.orderLineSummaryStatusField = value;
            }
        }
        
        /// <remarks/>
        public int EffectiveOrderLineTotalQuantity {
            get {
                return this.effectiveOrderLineTotalQuantityField;
            }
            set {
                this.effectiveOrderLineTotalQuantityField = value;
            }
        }
        
        /// <remarks/>
        public int OrderLineTotalQuantity {
            get {
                return this.orderLineTotalQuantityField;
            }
            set {
                this.orderLineTotalQuantityField = value;
            }
        }
        
        /// <remarks/>
        public int CanceledQuantity {
            get {
                return this.canceledQuantityField;
            }
            set {
                this.canceledQuantityField = value;
            }
        }
        
        /// <remarks/>
        public int InWareHouseQuantity {
            get {
                return this.inWareHouseQuantityField;
            }
            set {
                this.inWareHouseQuantityField = value;
            }
        }
        
        /// <remarks/>
        public int BackOrderedQuantity {
            get {
                return this.backOrderedQuantityField;
            }
            set {
                this.backOrderedQuantityField = value;
            }
        }
        
        /// <remarks/>
        public int ReturnQuantity {
            get {
                return this.returnQuantityField;
            }
            set {
                this.returnQuantityField = value;
            }
        }
        
        /// <remarks/>
        public int ReturnRecievedQuantity {
            get {
                return this.returnRecievedQuantityField;
            }
            set {
                this.returnRecievedQuantityField = value;
            }
        }
        
        /// <remarks/>
        public float UnitPriceItem {
            get {
                return this.unitPriceItemField;
            }
            set {
                this.unitPriceItemField = value;
            }
        }
        
        /// <remarks/>
        public float UnitPriceShipping {
            get {
                return this.unitPriceShippingField;
            }
            set {
                this.unitPriceShippingField = value;
            }
        }
        
        /// <remarks/>
        public float UnitPriceTax {
            get {
                return this.unitPriceTaxField;
            }
            set {
                this.unitPriceTaxField = value;
            }
        }
        
        /// <remarks/>
        public float UnitPriceOther {
            get {
                return this.unitPriceOtherField;
            }
            set {
                this.unitPriceOtherField = value;
            }
        }
        
        /// <remarks/>
        public float UnitPriceTotal {
            get {
                return this.unitPriceTotalField;
            }
            set {
                this.unitPriceTotalField = value;
            }
        }
        
        /// <remarks/>
        public float OrderLinePriceTotal {
            get {
                return this.orderLinePriceTotalField;
            }
            set {
                this.orderLinePriceTotalField = value;
            }
        }
        
        /// <remarks/>
        public int ShippedQuantity {
            get {
                return this.shippedQuantityField;
            }
            set {
                this.shippedQuantityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RequestedShipMethod {
            get {
                return this.requestedShipMethodField;
            }
            set {
                this.requestedShipMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OrderItemShippingInfos", IsNullable=true)]
        public OrderItemShippingInfo[] OrderItemShippingInfos {
            get {
                return this.orderItemShippingInfosField;
            }
            set {
                this.orderItemShippingInfosField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OrderItemCustomizations", IsNullable=true)]
        public OrderItemCustomization[] OrderItemCustomizations {
            get {
                return this.orderItemCustomizationsField;
            }
            set {
                this.orderItemCustomizationsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ParticipantRequestOptions ParticipantRequestOptions {
            get {
                return this.participantRequestOptionsField;
            }
            set {
                this.participantRequestOptionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OrderLineStatusUnitPriceDetails", IsNullable=true)]
        public OrderLineStatusUnitPriceDetail[] OrderLineStatusUnitPriceDetails {
            get {
                return this.orderLineStatusUnitPriceDetailsField;
            }
            set {
                this.orderLineStatusUnitPriceDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ExpectedBackorderReleaseDate {
            get {
                return this.expectedBackorderReleaseDateField;
            }
            set {
                this.expectedBackorderReleaseDateField = value;
            }
        }
    }
}
