/*
 * Helpers here build the request objects that CashStarOrderService takes, and two tests check the
 * answers the service gives. Call wraps a request in an ImplementationDataObject with a new event
 * and the given application attributes. Order builds a one-item order whose item carries the brand
 * and the customizations the service reads. CapturingOrderService replaces the CashStar call, so a
 * test can read the post data and get a fixed error answer without reaching the API.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using MarsFramework.Entities;
using Obvifen.MMS.Entities.Common;
using Obvifen.MMS.Entities.Order;
using Obvifen.MMS.Entities.Performance;
using Xunit;

namespace CashStar.Tests
{
    public class OrderServiceTests
    {
        internal static ImplementationDataObject Call(object request = null, params string[] attributes)
        {
            var data = new ImplementationDataObject
            {
                iEvent = new MMSEvent { EventID = Guid.NewGuid(), TransactionID = Guid.NewGuid(), ClientName = "tests", StartDateTime = DateTime.Now },
                MethodData = request,
                appData = new ApplicationData()
            };
            foreach (string attribute in attributes)
            {
                // Each attribute is split at its first '=', so a value may itself contain '='; an
                // entry without '=' throws IndexOutOfRangeException at pair[1].
                string[] pair = attribute.Split(new[] { '=' }, 2);
                // The indexer overwrites, so a repeated key keeps its last value.
                data.appData.Attributes[pair[0]] = pair[1];
            }
            return data;
        }

        /// <summary>An order of cards of one brand, as the MARS host hands it on.</summary>
        internal static SubmitOrdersSearchOptions Order(string brand, int quantity, params string[] itemCustomizations)
        {
            var item = new InventoryOrderItem { quantity = quantity.ToString(), itemCustomizations = Parameters("Brand=" + brand, "MarketPrice=25.00", "EGIFTLANG=en-US", "EMAILRCPNT=pat@example.org", "ShipToName=Pat Doe", "ObvifenTransactionId=70001-1") };
            // Extras are appended after the defaults, so a name that is already a default appears
            // twice in the list.
            foreach (NameValueParameter extra in Parameters(itemCustomizations)) item.itemCustomizations.Add(extra);
            var order = new OrderEntry
            {
                inventoryOrderItems = new Collection<InventoryOrderItem> { item },
                orderCustomizations = Parameters("CORR_HEADER_TITLE=Example Rewards"),
                shipToInfo = new ShipToInfo { shipToInfoShiptoKey = new ShipToInfoShiptoKey { shippingText = "Enjoy!" } }
            };
            return new SubmitOrdersSearchOptions { timestamp = "2026-12-10T10:00:00", version = "1.0", orderEntryRequests = new Collection<OrderEntry> { order } };
        }

        private static Collection<NameValueParameter> Parameters(params string[] pairs)
        {
            // Splits at the first '=' only, as Call does.
            return new Collection<NameValueParameter>(pairs.Select(p => p.Split(new[] { '=' }, 2)).Select(p => new NameValueParameter { parameterName = p[0], parameterValue = p[1] }).ToList());
        }

        /// <summary>The provider with its CashStar call captured: answers what CashStar answers when it is down.</summary>
        private class CapturingOrderService : CashStarOrderService
        {
            public string Sent { get; private set; }

            /// <summary>
            /// Records the post data before answering, so the request can be checked even though
            /// the service then sees error code 5003 with HTTP status 503.
            /// </summary>
            protected override string CallCashstar(string postData, string userName, string password)
            {
                Sent = postData;
                return "<error error_code=\"5003\" message=\"down\" http_code=\"503\"/>";
            }
        }

        [Fact]
        public void MessageLookupTakesTheRequestedTypeOfTheLanguage()
        {
            Database.EnsureProcedures();
            var service = new CapturingOrderService();

            // MessageTypeId=1 selects the Config.Message text that goes into the request, and the
            // call still ends in the error answered above.
            var result = service.SubmitOrders(Call(Order("Sample Books", 1), "MethodId=Order", "MessageTypeId=1"));

            // 13004 is the status the service gives for the captured 5003 answer.
            Assert.Equal(13004, result.status.StatusCode);
            Assert.Contains("challenge_description=\"the email address you gave us\"", service.Sent);
        }

        [Fact]
        public void OperationsNotOfferedAnswerNotImplemented()
        {
            var service = new CashStarOrderService();
            // The resource string has the form code|detail|message.
            string expected = CashStar.Service.ErrorMessages.ResourceManager.GetString("NOT_IMPLEMENTED");
            Assert.StartsWith("10020|", expected);

            var status = service.CancelOrders(Call()).status;

            Assert.Equal(10020, status.StatusCode);
            // Part 2 of the resource becomes the status message, and part 1 becomes the single
            // detailed message.
            Assert.Equal(expected.Split('|')[2], status.StatusMessage);
            Assert.Equal(expected.Split('|')[1], Assert.Single(status.DetailedMessage));
        }
    }
}
