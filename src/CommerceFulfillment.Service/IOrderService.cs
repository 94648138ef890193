/*
 * Service contract with three operations for order status, order submission and order updates,
 * each taking a request wrapper and returning a response wrapper.
 */
using System.Runtime.Serialization.Json;
using System.ServiceModel;

namespace CommerceFulfillment.Service
{
    [ServiceContract(Namespace = "http://services.example/OrderService")]
    public interface IOrderService
    {
        [OperationContract]
        OrderStatusesResponseWrapper GetOrderStatus(OrderStatusesRequestWrapper request);

        [OperationContract]
        SubmitOrdersResponseWrapper SubmitOrders(SubmitOrdersRequestWrapper request);

        [OperationContract]
        UpdateOrdersResponseWrapper UpdateOrders(UpdateOrdersRequestWrapper request);

        /// <summary>
        /// Has no OperationContract attribute, so it is not exposed as a service operation.
        /// </summary>
        Obvifen.MMS.Entities.Performance.Interfaces.IEvent iEvent { get; set; }
    }
}
