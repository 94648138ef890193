namespace CommerceFulfillment.Service {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.awardhq.com/objects/Order")]
    public partial class ReturnOrderDetail {
        
        private string originalObvifenOrderNumberField;
        
        private string rMASequenceNumberField;
        
        private string originalClientOrderNumberField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OriginalObvifenOrderNumber {
            get {
                return this.originalObvifenOrderNumberField;
            }
            set {
                this.originalObvifenOrderNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RMASequenceNumber {
            get {
                return this.rMASequenceNumberField;
            }
            set {
                this.rMASequenceNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OriginalClientOrderNumber {
            get {
                return this.originalClientOrderNumberField;
            }
            set {
                this.originalClientOrderNumberField = value;
            }
        }
    }
}
