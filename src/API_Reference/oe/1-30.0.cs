namespace CommerceFulfillment.Service {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    public partial class OrderStatusDetailOptions {
        
        private System.Nullable<bool> lookupRelatedOrderNumbersField;
        
        private bool lookupRelatedOrderNumbersFieldSpecified;
        
        private System.Nullable<bool> includeOrderSummaryField;
        
        private bool includeOrderSummaryFieldSpecified;
        
        private System.Nullable<bool> includeParticipantIdentificationField;
        
        private bool includeParticipantIdentificationFieldSpecified;
        
        private System.Nullable<bool> includePaymentSummaryField;
        
        private bool includePaymentSummaryFieldSpecified;
        
        private System.Nullable<bool> includePaymentDetailsField;
        
        private bool includePaymentDetailsFieldSpecified;
        
        private System.Nullable<bool> includeOrderItemCustomizationsField;
        
        private bool includeOrderItemCustomizationsFieldSpecified;
        
        private System.Nullable<bool> includeOrderLineDetailsField;
        
        private bool includeOrderLineDetailsFieldSpecified;
        
        private System.Nullable<bool> includeOrderLineShippingDetailsField;
        
        private bool includeOrderLineShippingDetailsFieldSpecified;
        
        private System.Nullable<bool> includeReturnOrderDetailsField;
        
        private bool includeReturnOrderDetailsFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> LookupRelatedOrderNumbers {
            get {
                return this.lookupRelatedOrderNumbersField;
            }
            set {
                this.lookupRelatedOrderNumbersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LookupRelatedOrderNumbersSpecified {
            get {
                return this.lookupRelatedOrderNumbersFieldSpecified;
            }
            set {
                this.lookupRelatedOrderNumbersFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IncludeOrderSummary {
            get {
                return this.includeOrderSummaryField;
            }
            set {
                this.includeOrderSummaryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeOrderSummarySpecified {
            get {
                return this.includeOrderSummaryFieldSpecified;
            }
            set {
                this.includeOrderSummaryFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IncludeParticipantIdentification {
            get {
                return this.includeParticipantIdentificationField;
            }
            set {
                this.includeParticipantIdentificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeParticipantIdentificationSpecified {
            get {
                return this.includeParticipantIdentificationFieldSpecified;
            }
            set {
                this.includeParticipantIdentificationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IncludePaymentSummary {
            get {
                return this.includePaymentSummaryField;
            }
            set {
                this.includePaymentSummaryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludePaymentSummarySpecified {
            get {
                return this.includePaymentSummaryFieldSpecified;
            }
            set {
                this.includePaymentSummaryFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IncludePaymentDetails {
            get {
                return this.includePaymentDetailsField;
            }
            set {
                this.includePaymentDetailsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludePaymentDetailsSpecified {
            get {
                return this.includePaymentDetailsFieldSpecified;
            }
            set {
                this.includePaymentDetailsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IncludeOrderItemCustomizations {
            get {
                return this.includeOrderItemCustomizationsField;
            }
            set {
                this.includeOrderItemCustomizationsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeOrderItemCustomizationsSpecified {
            get {
                return this.includeOrderItemCustomizationsFieldSpecified;
            }
            set {
                this.includeOrderItemCustomizationsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IncludeOrderLineDetails {
            get {
                return this.includeOrderLineDetailsField;
            }
            set {
                this.includeOrderLineDetailsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeOrderLineDetailsSpecified {
            get {
                return this.includeOrderLineDetailsFieldSpecified;
            }
            set {
                this.includeOrderLineDetailsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IncludeOrderLineShippingDetails {
            get {
                return this.includeOrderLineShippingDetailsField;
            }
            set {
                this.includeOrderLineShippingDetailsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeOrderLineShippingDetailsSpecified {
            get {
                return this.includeOrderLineShippingDetailsFieldSpecified;
            }
            set {
                this.includeOrderLineShippingDetailsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IncludeReturnOrderDetails {
            get {
                return this.includeReturnOrderDetailsField;
            }
            set {
                this.includeReturnOrderDetailsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeReturnOrderDetailsSpecified {
            get {
                return this.includeReturnOrderDetailsFieldSpecified;
            }
            set {
                this.includeReturnOrderDetailsFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    public partial class OrderStatusResult {
        
        private bool successField;
        
        private bool serverErrorField;
        
        private OrderStatusInfo orderStatusInfoField;
        
        private ErrorRecord[] orderStatusResultErrorRecordsField;
        
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public bool ServerError {
            get {
                return this.serverErrorField;
            }
            set {
                this.serverErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderStatusInfo OrderStatusInfo {
            get {
                return this.orderStatusInfoField;
            }
            set {
                this.orderStatusInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OrderStatusResultErrorRecords", IsNullable=true)]
        public ErrorRecord[] OrderStatusResultErrorRecords {
            get {
                return this.orderStatusResultErrorRecordsField;
            }
            set {
                this.orderStatusResultErrorRecordsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    public partial class OrderStatusResponse {
        
        private bool successField;
        
        private bool serverErrorField;
        
        private OrderStatusResult[] orderStatusResultsField;
        
        private ErrorRecord[] orderStatusErrorRecordsField;
        
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public bool ServerError {
            get {
                return this.serverErrorField;
            }
            set {
                this.serverErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OrderStatusResults", IsNullable=true)]
        public OrderStatusResult[] OrderStatusResults {
            get {
                return this.orderStatusResultsField;
            }
            set {
                this.orderStatusResultsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OrderStatusErrorRecords", IsNullable=true)]
        public ErrorRecord[] OrderStatusErrorRecords {
            get {
                return this.orderStatusErrorRecordsField;
            }
            set {
                this.orderStatusErrorRecordsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    public partial class OrderStatusesResponse {
        
        private bool successField;
        
        private bool serverErrorField;
        
        private OrderStatusResponse[] orderStatusResponsesField;
        
        private ErrorRecord[] orderStatusesErrorRecordsField;
        
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public bool ServerError {
            get {
                return this.serverErrorField;
            }
            set {
                this.serverErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OrderStatusResponses", IsNullable=true)]
        public OrderStatusResponse[] OrderStatusResponses {
            get {
                return this.orderStatusResponsesField;
            }
            set {
                this.orderStatusResponsesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OrderStatusesErrorRecords", IsNullable=true)]
        public ErrorRecord[] OrderStatusesErrorRecords {
            get {
                return this.orderStatusesErrorRecordsField;
            }
            set {
                this.orderStatusesErrorRecordsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    public partial class OptionChoice {
        
        private System.Nullable<bool> excludeChoiceValueField;
        
        private bool excludeChoiceValueFieldSpecified;
        
        private string choiceValueField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> ExcludeChoiceValue {
            get {
                return this.excludeChoiceValueField;
            }
            set {
                this.excludeChoiceValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExcludeChoiceValueSpecified {
            get {
                return this.excludeChoiceValueFieldSpecified;
            }
            set {
                this.excludeChoiceValueFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ChoiceValue {
            get {
                return this.choiceValueField;
            }
            set {
                this.choiceValueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    public partial class OrderStatusResultsFilterOptions {
        
        private OptionChoice[] orderStatusOptionsField;
        
        private OptionChoice[] orderTypeOptionsField;
        
        private OptionChoice[] orderMerchantOptionsField;
        
        private string orderEnteredDateBeginField;
        
        private string orderEnteredDateEndField;
        
        [System.Xml.Serialization.XmlElementAttribute("OrderStatusOptions", IsNullable=true)]
        public OptionChoice[] OrderStatusOptions {
            get {
                return this.orderStatusOptionsField;
            }
            set {
                this.orderStatusOptionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OrderTypeOptions", IsNullable=true)]
        public OptionChoice[] OrderTypeOptions {
            get {
                return this.orderTypeOptionsField;
            }
            set {
                this.orderTypeOptionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OrderMerchantOptions", IsNullable=true)]
        public OptionChoice[] OrderMerchantOptions {
            get {
                return this.orderMerchantOptionsField;
            }
            set {
                this.orderMerchantOptionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OrderEnteredDateBegin {
            get {
                return this.orderEnteredDateBeginField;
            }
            set {
                this.orderEnteredDateBeginField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OrderEnteredDateEnd {
            get {
                return this.orderEnteredDateEndField;
            }
            set {
                this.orderEnteredDateEndField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    public partial class OrderStatusRequest {
        
        private UniqueParticipantIdentifier uniqueParticipantIdentifierField;
        
        private string uniqueParticipantTokenField;
        
        private string obvifenOrderNumberField;
        
        private string clientOrderNumberField;
        
        private OrderStatusResultsFilterOptions orderStatusResultsFilterOptionsField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public UniqueParticipantIdentifier UniqueParticipantIdentifier {
            get {
                return this.uniqueParticipantIdentifierField;
            }
            set {
                this.uniqueParticipantIdentifierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UniqueParticipantToken {
            get {
                return this.uniqueParticipantTokenField;
            }
            set {
                this.uniqueParticipantTokenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ObvifenOrderNumber {
            get {
                return this.obvifenOrderNumberField;
            }
            set {
                this.obvifenOrderNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClientOrderNumber {
            get {
                return this.clientOrderNumberField;
            }
            set {
                this.clientOrderNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderStatusResultsFilterOptions OrderStatusResultsFilterOptions {
            get {
                return this.orderStatusResultsFilterOptionsField;
            }
            set {
                this.orderStatusResultsFilterOptionsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    public partial class OrderStatusesRequest {
        
        private WebServiceRequest webServiceRequestField;
        
        private OrderStatusDetailOptions orderStatusDetailOptionsField;
        
        private OrderStatusRequest[] orderStatusRequestsField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public WebServiceRequest WebServiceRequest {
            get {
                return this.webServiceRequestField;
            }
            set {
                this.webServiceRequestField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderStatusDetailOptions OrderStatusDetailOptions {
            get {
                return this.orderStatusDetailOptionsField;
            }
            set {
                this.orderStatusDetailOptionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OrderStatusRequests", IsNullable=true)]
        public OrderStatusRequest[] OrderStatusRequests {
            get {
                return this.orderStatusRequestsField;
            }
            set {
                this.orderStatusRequestsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    public partial class SubmitOrdersResponse {
        
        private bool successField;
        
        private bool serverErrorField;
        
        private ErrorRecord[] submitOrdersErrorRecordsField;
        
        private OrderEntryResponse[] orderEntryResponsesField;
        
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public bool ServerError {
            get {
                return this.serverErrorField;
            }
            set {
                this.serverErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SubmitOrdersErrorRecords", IsNullable=true)]
        public ErrorRecord[] SubmitOrdersErrorRecords {
            get {
                return this.submitOrdersErrorRecordsField;
            }
            set {
                this.submitOrdersErrorRecordsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OrderEntryResponses", IsNullable=true)]
        public OrderEntryResponse[] OrderEntryResponses {
            get {
                return this.orderEntryResponsesField;
            }
            set {
                this.orderEntryResponsesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    public partial class OrderEntry {
        
        private string onHoldFlagField;
        
        private string holdToCompleteFlagField;
        
        private ParticipantIdentification participantIdentificationField;
        
        private BaseOrderItem[] inventoryOrderItemsField;
        
        private NonInventoryOrderItem[] nonInventoryOrderItemsField;
        
        private ShipToInfo shipToInfoField;
        
        private PaymentSummary paymentSummaryField;
        
        private PaymentRecord[] standardPaymentsField;
        
        private OrderEntryOrderReference[] orderReferenceField;
        
        private NameValueParameter[] orderCustomizationsField;
        
        private BillableComponent[] orderBillableComponentsField;
        
        private object itemField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OnHoldFlag {
            get {
                return this.onHoldFlagField;
            }
            set {
                this.onHoldFlagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string HoldToCompleteFlag {
            get {
                return this.holdToCompleteFlagField;
            }
            set {
                this.holdToCompleteFlagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ParticipantIdentification ParticipantIdentification {
            get {
                return this.participantIdentificationField;
            }
            set {
                this.participantIdentificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("InventoryOrderItems", IsNullable=true)]
        public BaseOrderItem[] InventoryOrderItems {
            get {
                return this.inventoryOrderItemsField;
            }
            set {
                this.inventoryOrderItemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NonInventoryOrderItems", IsNullable=true)]
        public NonInventoryOrderItem[] NonInventoryOrderItems {
            get {
                return this.nonInventoryOrderItemsField;
            }
            set {
                this.nonInventoryOrderItemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ShipToInfo ShipToInfo {
            get {
                return this.shipToInfoField;
            }
            set {
                this.shipToInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PaymentSummary PaymentSummary {
            get {
                return this.paymentSummaryField;
            }
            set {
                this.paymentSummaryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("StandardPayments", IsNullable=true)]
        public PaymentRecord[] StandardPayments {
            get {
                return this.standardPaymentsField;
            }
            set {
                this.standardPaymentsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OrderReference")]
        public OrderEntryOrderReference[] OrderReference {
            get {
                return this.orderReferenceField;
            }
            set {
                this.orderReferenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OrderCustomizations", IsNullable=true)]
        public NameValueParameter[] OrderCustomizations {
            get {
                return this.orderCustomizationsField;
            }
            set {
                this.orderCustomizationsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OrderBillableComponents", IsNullable=true)]
        public BillableComponent[] OrderBillableComponents {
            get {
                return this.orderBillableComponentsField;
            }
            set {
                this.orderBillableComponentsField = value;
            }
        }

        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    public partial class OrderEntryOrderReference {
        
        private string orderTypeField;
        
        private string orderNumberField;
        
        private System.DateTime orderDateField;
        
        private bool orderDateFieldSpecified;
        
        public string OrderType {
            get {
                return this.orderTypeField;
            }
            set {
                this.orderTypeField = value;
            }
        }
        
        public string OrderNumber {
            get {
                return this.orderNumberField;
            }
            set {
                this.orderNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime OrderDate {
            get {
                return this.orderDateField;
            }
            set {
                this.orderDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OrderDateSpecified {
            get {
                return this.orderDateFieldSpecified;
            }
            set {
                this.orderDateFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    [System.Xml.Serialization.XmlRootAttribute("PlaceOrderResponse", Namespace="https://oe1fs.webservices.calvarex.com/objects/Order", IsNullable=false)]
    public partial class SubmitOrdersResponseWrapper {
        
        private System.DateTime timestampField;
        
        private string requestIdField;
        
        private string ackField;
        
        private string versionField;
        
        private SubmitOrdersResponse responseWrapperField;
        
        public System.DateTime Timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
            }
        }
        
        public string RequestId {
            get {
                return this.requestIdField;
            }
            set {
                this.requestIdField = value;
            }
        }
        
        public string Ack {
            get {
                return this.ackField;
            }
            set {
                this.ackField = value;
            }
        }
        
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        public SubmitOrdersResponse ResponseWrapper {
            get {
                return this.responseWrapperField;
            }
            set {
                this.responseWrapperField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    [System.Xml.Serialization.XmlRootAttribute("OrderStatusRequest", Namespace="https://oe1fs.webservices.calvarex.com/objects/Order", IsNullable=false)]
    public partial class OrderStatusesRequestWrapper {
        
        private System.DateTime timestampField;
        
        private string requestIdField;
        
        private string versionField;
        
        private OrderStatusesRequest requestWrapperField;
        
        public System.DateTime Timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
            }
        }
        
        public string RequestId {
            get {
                return this.requestIdField;
            }
            set {
                this.requestIdField = value;
            }
        }
        
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        public OrderStatusesRequest RequestWrapper {
            get {
                return this.requestWrapperField;
            }
            set {
                this.requestWrapperField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    [System.Xml.Serialization.XmlRootAttribute("OrderStatusResponse", Namespace="https://oe1fs.webservices.calvarex.com/objects/Order", IsNullable=false)]
    public partial class OrderStatusesResponseWrapper {
        
        private System.DateTime timestampField;
        
        private string requestIdField;
        
        private string ackField;
        
        private string versionField;
        
        private OrderStatusesResponse responseWrapperField;
        
        public System.DateTime Timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
            }
        }
        
        public string RequestId {
            get {
                return this.requestIdField;
            }
            set {
                this.requestIdField = value;
            }
        }
        
        public string Ack {
            get {
                return this.ackField;
            }
            set {
                this.ackField = value;
            }
        }
        
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        public OrderStatusesResponse ResponseWrapper {
            get {
                return this.responseWrapperField;
            }
            set {
                this.responseWrapperField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    [System.Xml.Serialization.XmlRootAttribute("UpdateOrderRequest", Namespace="https://oe1fs.webservices.calvarex.com/objects/Order", IsNullable=false)]
    public partial class UpdateOrdersRequestWrapper {
        
        private System.DateTime timestampField;
        
        private string requestIdField;
        
        private string versionField;
        
        private UpdateOrdersRequest requestWrapperField;
        
        public System.DateTime Timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
            }
        }
        
        public string RequestId {
            get {
                return this.requestIdField;
            }
            set {
                this.requestIdField = value;
            }
        }
        
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        public UpdateOrdersRequest RequestWrapper {
            get {
                return this.requestWrapperField;
            }
            set {
                this.requestWrapperField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    [System.Xml.Serialization.XmlRootAttribute("UpdateOrderResponse", Namespace="https://oe1fs.webservices.calvarex.com/objects/Order", IsNullable=false)]
    public partial class UpdateOrdersResponseWrapper {
        
        private System.DateTime timestampField;
        
        private string requestIdField;
        
        private string ackField;
        
        private string versionField;
        
        private UpdateOrdersResponse responseWrapperField;
        
        public System.DateTime Timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
            }
        }
        
        public string RequestId {
            get {
                return this.requestIdField;
            }
            set {
                this.requestIdField = value;
            }
        }
        
        public string Ack {
            get {
                return this.ackField;
            }
            set {
                this.ackField = value;
            }
        }
        
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        public UpdateOrdersResponse ResponseWrapper {
            get {
                return this.responseWrapperField;
            }
            set {
                this.responseWrapperField = value;
            }
        }
    }
}
