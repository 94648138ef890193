using MarsFramework.Entities;
using Obvifen.MMS.Entities.Order;

namespace MarsFramework.Interfaces
{
    /// <summary>
    /// The operations of an order provider that the MARS host calls.
    /// </summary>
    public interface IOrderImpl
    {
        OrderStatusSearchResult GetOrderStatus(ImplementationDataObject data);

        SubmitOrdersSearchResult SubmitOrders(ImplementationDataObject data);

        UpdateOrdersSearchResult UpdateOrders(ImplementationDataObject data);

        CancelOrdersSearchResult CancelOrders(ImplementationDataObject data);

        UpdatePendingFraudOrderSearchResult UpdatePendingFraudOrder(ImplementationDataObject data);

        NotifyOrderFulfillmentSearchResult NotifyOrderFulfillment(ImplementationDataObject data);

        OrderStatusExtendedSearchResult GetOrderStatusExtended(ImplementationDataObject data);

        OrderLinePricingSearchResult GetOrderLinePricing(ImplementationDataObject data);
    }
}

namespace MarsFramework.Entities
{
    using System.Collections.Generic;
    using Obvifen.MMS.Entities.Performance.Interfaces;

    /// <summary>
    /// What the MARS host hands to a provider for one call.
    /// </summary>
    public class ImplementationDataObject
    {
        public IEvent iEvent { get; set; }

        public object MethodData { get; set; }

        public ApplicationData appData { get; set; }
    }

    /// <summary>
    /// The application's attributes, by code.
    /// </summary>
    public class ApplicationData
    {
        public Dictionary<string, string> Attributes { get; } = new Dictionary<string, string>();

        public string GetAttributeValueByCd(string code)
        {
            string value;
            return Attributes.TryGetValue(code, out value) ? value : null;
        }
    }
}

namespace MarsFramework
{
    /// <summary>
    /// The MARS error list: the strings of <see cref="CashStar.Service.ErrorMessages"/>.
    /// </summary>
    public class ErrorFields : CashStar.Service.ErrorMessages
    {
    }
}
