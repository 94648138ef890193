namespace CommerceFulfillment.Service {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.awardhq.com/objects/Order")]
    public partial class OrderItemCustomization {
        
        private string customCodeField;
        
        private string customValueField;
        
        private string codeDescriptionField;
        
        private string displayFieldTypeField;
        
        private bool? isOnlineDisplayableField;
        
        private bool isOnlineDisplayableFieldSpecified;
        
        private bool? isOrderStatusDisplayableField;
        
        private bool isOrderStatusDisplayableFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CustomCode {
            get {
                return this.customCodeField;
            }
            set {
                this.customCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CustomValue {
            get {
                return this.customValueField;
            }
            set {
                this.customValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CodeDescription {
            get {
                return this.codeDescriptionField;
            }
            set {
                this.codeDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DisplayFieldType {
            get {
                return this.displayFieldTypeField;
            }
            set {
                this.displayFieldTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public bool? IsOnlineDisplayable {
            get {
                return this.isOnlineDisplayableField;
            }
            set {
                this.isOnlineDisplayableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsOnlineDisplayableSpecified {
            get {
                return this.isOnlineDisplayableFieldSpecified;
            }
            set {
                this.isOnlineDisplayableFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public bool? IsOrderStatusDisplayable {
            get {
                return this.isOrderStatusDisplayableField;
            }
            set {
                this.isOrderStatusDisplayableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsOrderStatusDisplayableSpecified {
            get {
                return this.isOrderStatusDisplayableFieldSpecified;
            }
            set {
                this.isOrderStatusDisplayableFieldSpecified = value;
            }
        }
    }
}
