namespace CommerceFulfillment.Service {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.awardhq.com/objects/Order")]
    public partial class ParticipantIdentification {
        
        private UniqueParticipantIdentifier uniqueParticipantIdentifierField;
        
        private string uniqueParticipantTokenField;
        
        private string participantConfigurationTokenField;
        
        private IndividualInformation participantInformationField;
        
        private ParticipantBatchIdentifiers participantBatchIdentifiersField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public UniqueParticipantIdentifier UniqueParticipantIdentifier {
            get {
                return this.uniqueParticipantIdentifierField;
            }
            set {
                this.uniqueParticipantIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UniqueParticipantToken {
            get {
                return this.uniqueParticipantTokenField;
            }
            set {
                this.uniqueParticipantTokenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ParticipantConfigurationToken {
            get {
                return this.participantConfigurationTokenField;
            }
            set {
                this.participantConfigurationTokenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public IndividualInformation ParticipantInformation {
            get {
                return this.participantInformationField;
            }
            set {
                this.participantInformationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ParticipantBatchIdentifiers ParticipantBatchIdentifiers {
            get {
                return this.participantBatchIdentifiersField;
            }
            set {
                this.participantBatchIdentifiersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.awardhq.com/objects/Order")]
    public partial class UniqueParticipantIdentifier {
        
        private UniqueClientIdentifier uniqueClientIdentifierField;
        
        private string participantIDField;
        
        private string accountIDField;
        
        private string externalAccountIdField;
        
        private CustomParameter[] participantCustomParametersField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public UniqueClientIdentifier UniqueClientIdentifier {
            get {
                return this.uniqueClientIdentifierField;
            }
            set {
                this.uniqueClientIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ParticipantID {
            get {
                return this.participantIDField;
            }
            set {
                this.participantIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AccountID {
            get {
                return this.accountIDField;
            }
            set {
                this.accountIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ExternalAccountId {
            get {
                return this.externalAccountIdField;
            }
            set {
                this.externalAccountIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ParticipantCustomParameters", IsNullable=true)]
        public CustomParameter[] ParticipantCustomParameters {
            get {
                return this.participantCustomParametersField;
            }
            set {
                this.participantCustomParametersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.awardhq.com/objects/Order")]
    public partial class UniqueClientIdentifier {
        
        private string subClientField;
        
        private string productField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SubClient {
            get {
                return this.subClientField;
            }
            set {
                this.subClientField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Product {
            get {
                return this.productField;
            }
            set {
                this.productField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.awardhq.com/objects/Order")]
    public partial class CustomParameter {
        
        private string parameterGroupField;
        
        private string parameterCategoryField;
        
        private string parameterTypeField;
        
        private string parameterNameField;
        
        private string parameterValueField;
        
        private string parameterDescriptionField;
        
        private string parameterStatusField;
        
        private string parameterMiscValue1Field;
        
        private string parameterMiscValue2Field;
        
        private string parameterMiscValue3Field;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ParameterGroup {
            get {
                return this.parameterGroupField;
            }
            set {
                this.parameterGroupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ParameterCategory {
            get {
                return this.parameterCategoryField;
            }
            set {
                this.parameterCategoryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ParameterType {
            get {
                return this.parameterTypeField;
            }
            set {
                this.parameterTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ParameterName {
            get {
                return this.parameterNameField;
            }
            set {
                this.parameterNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ParameterValue {
            get {
                return this.parameterValueField;
            }
            set {
                this.parameterValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ParameterDescription {
            get {
                return this.parameterDescriptionField;
            }
            set {
                this.parameterDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ParameterStatus {
            get {
                return this.parameterStatusField;
            }
            set {
                this.parameterStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ParameterMiscValue1 {
            get {
                return this.parameterMiscValue1Field;
            }
            set {
                this.parameterMiscValue1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ParameterMiscValue2 {
            get {
                return this.parameterMiscValue2Field;
            }
            set {
                this.parameterMiscValue2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ParameterMiscValue3 {
            get {
                return this.parameterMiscValue3Field;
            }
            set {
                this.parameterMiscValue3Field = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.awardhq.com/objects/Order")]
    public partial class ParticipantBatchIdentifiers {
        
        private string sSNField;
        
        private string customerIDNumberField;
        
        private string postalCodeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SSN {
            get {
                return this.sSNField;
            }
            set {
                this.sSNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CustomerIDNumber {
            get {
                return this.customerIDNumberField;
            }
            set {
                this.customerIDNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PostalCode {
            get {
                return this.postalCodeField;
            }
            set {
                this.postalCodeField = value;
            }
        }
    }
}
