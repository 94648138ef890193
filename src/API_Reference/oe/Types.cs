namespace CommerceFulfillment.Service {
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    public partial class UpdateOrdersRequest {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    public partial class UpdateOrdersResponse {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    public partial class OrderStatusInfo {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    public partial class ErrorRecord {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    public partial class WebServiceRequest {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    public partial class OrderEntryResponse {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    public partial class BaseOrderItem {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    public partial class NonInventoryOrderItem {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    public partial class ShipToInfo {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    public partial class PaymentSummary {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    public partial class PaymentRecord {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    public partial class NameValueParameter {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    public partial class BillableComponent {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    public partial class OrderPaymentDetail {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    public partial class IndividualInformation {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://oe1fs.webservices.calvarex.com/objects/Order")]
    public partial class SubmitOrdersRequestWrapper {
    }
}
