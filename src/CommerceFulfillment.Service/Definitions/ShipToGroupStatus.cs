namespace CommerceFulfillment.Service {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.awardhq.com/objects/Order")]
    public partial class ShipToGroupStatus {
        
        private IndividualInformation shipToInformationField;
        
        private OrderLineStatus[] orderLineStatusesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public IndividualInformation ShipToInformation {
            get {
                return this.shipToInformationField;
            }
            set {
                this.shipToInformationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OrderLineStatuses", IsNullable=true)]
        public OrderLineStatus[] OrderLineStatuses {
            get {
                return this.orderLineStatusesField;
            }
            set {
                this.orderLineStatusesField = value;
            }
        }
    }
}
