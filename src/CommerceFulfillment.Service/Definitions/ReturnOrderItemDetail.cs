namespace CommerceFulfillment.Service {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.awardhq.com/objects/Order")]
    public partial class ReturnOrderItemDetail {
        
        private string originalObvifenLineNumberField;
        
        private string originalObvifenLineLevelNumberField;
        
        private string originalClientOrderLineNumberField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OriginalObvifenLineNumber {
            get {
                return this.originalObvifenLineNumberField;
            }
            set {
                this.originalObvifenLineNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OriginalObvifenLineLevelNumber {
            get {
                return this.originalObvifenLineLevelNumberField;
            }
            set {
                this.originalObvifenLineLevelNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OriginalClientOrderLineNumber {
            get {
                return this.originalClientOrderLineNumberField;
            }
            set {
                this.originalClientOrderLineNumberField = value;
            }
        }
    }
}
