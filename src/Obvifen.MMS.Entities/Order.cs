/*
 * Defines the order request and result classes that the host reads and writes with XmlSerializer.
 * A request holds order entries, each with inventory and non-inventory items, a ship-to key,
 * references and customizations. A submit result nests, level by level, responses, status info and
 * ship-to groups down to line customizations. The other operations answer with a status only.
 */
using System.Collections.ObjectModel;
using Obvifen.MMS.Entities.Common;
using Obvifen.MMS.Entities.Core;

namespace Obvifen.MMS.Entities.Order
{
    /// <summary>
    /// The host deserializes this from the request file, so XML element names match these property
    /// names exactly, such as orderEntryRequests.
    /// </summary>
    public class SubmitOrdersSearchOptions
    {
        public string timestamp { get; set; }

        public string version { get; set; }

        public WebServiceRequest webServiceRequest { get; set; }

        /// <summary>
        /// XmlSerializer writes a Collection property as a wrapper element named after the
        /// property, holding one element per item named after its type, such as OrderEntry.
        /// </summary>
        public Collection<OrderEntry> orderEntryRequests { get; set; }
    }

    public class OrderEntry
    {
        public Collection<InventoryOrderItem> inventoryOrderItems { get; set; }

        public Collection<NonInventoryOrderItem> nonInventoryOrderItems { get; set; }

        public ShipToInfo shipToInfo { get; set; }

        public Collection<NameValueParameter> orderEntryOrderReferences { get; set; }

        public Collection<NameValueParameter> orderCustomizations { get; set; }
    }

    public class InventoryOrderItem
    {
        /// <summary>
        /// The quantity stays text, taken from the XML as written.
        /// </summary>
        public string quantity { get; set; }

        public Collection<NameValueParameter> itemCustomizations { get; set; }
    }

    public class NonInventoryOrderItem
    {
    }

    public class ShipToInfo
    {
        public ShipToInfoShiptoKey shipToInfoShiptoKey { get; set; }
    }

    public class ShipToInfoShiptoKey
    {
        public string shippingText { get; set; }
    }

    public class SubmitOrdersSearchResult
    {
        public ServiceStatus status { get; set; }

        public string ack { get; set; }

        public string timestamp { get; set; }

        public string version { get; set; }

        public bool? serverError { get; set; }

        public Collection<OrderEntryResponse> orderEntryResponses { get; set; }
    }

    public class OrderEntryResponse
    {
        public OrderStatusInfo orderStatusInfo { get; set; }
    }

    public class OrderStatusInfo
    {
        public OrderEntryOrderStatusDetail orderStatusDetail { get; set; }
    }

    public class OrderEntryOrderStatusDetail
    {
        public Collection<ShipToGroupStatus> shipToGroupStatuses { get; set; }
    }

    public class ShipToGroupStatus
    {
        public Collection<OrderEntryOrderLineStatus> orderLineStatuses { get; set; }
    }

    public class OrderEntryOrderLineStatus
    {
        public Collection<OrderItemCustomization> orderItemCustomizations { get; set; }
    }

    public class OrderItemCustomization
    {
        public string customCode { get; set; }

        public string customValue { get; set; }
    }

    /// <summary>
    /// The result of an operation that answers with a status only.
    /// </summary>
    public abstract class StatusSearchResult
    {
        public ServiceStatus status { get; set; }
    }

    public class OrderStatusSearchResult : StatusSearchResult
    {
    }

    public class UpdateOrdersSearchResult : StatusSearchResult
    {
    }

    public class CancelOrdersSearchResult : StatusSearchResult
    {
    }

    public class UpdatePendingFraudOrderSearchResult : StatusSearchResult
    {
    }

    public class NotifyOrderFulfillmentSearchResult : StatusSearchResult
    {
    }

    public class OrderStatusExtendedSearchResult : StatusSearchResult
    {
    }

    public class OrderLinePricingSearchResult : StatusSearchResult
    {
    }
}
