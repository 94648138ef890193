/*
 * Runs SubmitOrders of CashStarOrderService end to end against the database and the CashStar API,
 * covering orders, imports and refusals. Each test builds requests with Order and Call from
 * OrderServiceTests and reads the per-item results through Custom. Custom expects exactly one
 * order, one ship-to group and one line. Several calls share one service instance to show that
 * nothing from a previous call carries over. A test that inserts a Config.Brand row removes it
 * again in a finally block.
 */
using System.Collections.ObjectModel;
using System.Linq;
using CashStar.DataAccess;
using CashStar.Utilities;
using Obvifen.MMS.Entities.Common;
using Obvifen.MMS.Entities.Order;
using Xunit;
using static CashStar.Tests.OrderServiceTests;

namespace CashStar.Tests
{
    /// <summary>
    /// SubmitOrders through the real provider, the SQL Server stand-in and the CashStar API stand-in.
    /// </summary>
    public class SubmitOrdersTests
    {
        /// <summary>
        /// Every test needs the Brand and Message procedures before it touches the service.
        /// </summary>
        public SubmitOrdersTests() => Database.EnsureProcedures();

        private static string Custom(SubmitOrdersSearchResult result, string code)
        {
            // Each Single throws unless exactly one element matches, so a result with extra
            // orders, groups, lines or a repeated code fails the test here.
            return result.orderEntryResponses.Single().orderStatusInfo.orderStatusDetail.shipToGroupStatuses.Single()
                .orderLineStatuses.Single().orderItemCustomizations.Single(c => c.customCode == code).customValue;
        }

        [Fact]
        public void OrderOfTwoCards()
        {
            // One instance for a refused request and then two orders: neither the refusal nor the first call's endpoint stays behind.
            var service = new CashStarOrderService();
            // 10006 is the refusal of an unknown brand, and the same instance must still serve the
            // calls that follow.
            Assert.Equal(10006, service.SubmitOrders(Call(Order("No Such Brand", 1), "MethodId=Order")).status.StatusCode);
            var withoutOrderCustomizations = Order("Sample Books", 1);
            // An order with null order customizations is still accepted.
            withoutOrderCustomizations.orderEntryRequests[0].orderCustomizations = null;
            Assert.Equal(0, service.SubmitOrders(Call(withoutOrderCustomizations, "MethodId=Order")).status.StatusCode);

            SubmitOrdersSearchResult result = service.SubmitOrders(Call(Order("Sample Books", 2), "MethodId=Order", "MessageTypeId=1"));

            Assert.Equal(0, result.status.StatusCode);
            Assert.Equal("Success", result.status.StatusMessage);
            // VendorTransactionId is CS followed by eight digits.
            Assert.Matches(@"^CS\d{8}$", Custom(result, "VendorTransactionId"));
            // Two cards give two nine-digit primary ids joined by '|'.
            Assert.Matches(@"^\d{9}\|\d{9}$", Custom(result, "PrimaryId"));
            string[] codes = Custom(result, "SecondaryId").Split('|');
            Assert.Equal(2, codes.Distinct().Count());
            // Each access URL ends in /egc/ plus the matching secondary code, in the same order as
            // SecondaryId.
            Assert.Equal(codes.Select(c => "http://127.0.0.1:18080/egc/" + c), Custom(result, "AccessURL").Split('|'));
        }

        [Fact]
        public void ImportOfAnExistingCard()
        {
            // The card to import arrives as item customizations: its primary id, secondary id and
            // access code.
            var request = Order("Sample Books", 1, "PrimaryId=6006491234567890", "SecondaryId=1234", "AccessCode=98765");

            var service = new CashStarOrderService();
            // An earlier import on the same instance, so the second import must not reuse its
            // card.
            Assert.Equal(0, service.SubmitOrders(Call(Order("Sample Books", 1, "PrimaryId=6006490000000001"), "MethodId=Import")).status.StatusCode);

            SubmitOrdersSearchResult result = service.SubmitOrders(Call(request, "MethodId=Import"));

            Assert.Equal(0, result.status.StatusCode);
            // Only the last nine digits of the supplied primary id come back, so 6006491234567890
            // gives 234567890.
            Assert.Equal("234567890", Custom(result, "PrimaryId"));
            Assert.EndsWith("/egc/" + Custom(result, "SecondaryId"), Custom(result, "AccessURL"));
        }

        [Fact]
        public void RefusedOrdersGetTheirStatus()
        {
            var noOrders = new SubmitOrdersSearchOptions { orderEntryRequests = new Collection<OrderEntry>() };
            var status = new CashStarOrderService().SubmitOrders(Call(noOrders, "MethodId=Order")).status;
            // An empty order collection is refused with 12000.
            Assert.Equal(12000, status.StatusCode);
            Assert.Equal("One or more Orders are required for this request.", status.StatusMessage);

            status = new CashStarOrderService().SubmitOrders(Call(Order("No Such Brand", 1), "MethodId=Order")).status;
            Assert.Equal(10006, status.StatusCode);
            Assert.StartsWith("The Brand Name supplied", status.StatusMessage);

            // An import is of one card.
            status = new CashStarOrderService().SubmitOrders(Call(Order("Sample Books", 2, "PrimaryId=6006491234567890"), "MethodId=Import")).status;
            Assert.Equal(10000, status.StatusCode);

            // A message without code and parts is the status message itself.
            var helper = new SubmitOrdersResponseHelper();
            // A message without '|' separators is used whole.
            helper.AppendError("The brand list is empty.", null);
            Assert.Equal("The brand list is empty.", helper.Response.status.StatusMessage);

            // A CashStar account row whose SecurityToken ("not-the-password", encrypted) is not the account's password.
            var brands = new SqlStoredProcedureDataAccess<Entity.Brand>();
            // The Name is what the order customization below selects.
            Entity.Brand account = brands.Insert(new Entity.Brand { Name = "WrongPasswordAccount", APIKey = "marsapikey", SecurityToken = "+qJ1bVsi2pKdvzdCmUo0hDt4ut+dWYWVql+1ude6RNW=", ServiceImplementationName = "CashStarAPI" });
            try
            {
                var request = Order("Sample Books", 1);
                // The value equals the inserted row's Name, so the order is sent with that row's
                // credentials.
                request.orderEntryRequests[0].orderCustomizations.Add(new NameValueParameter { parameterName = "EGIFT_CUSTSVC_TEMPLATE", parameterValue = "WrongPasswordAccount" });
                status = new CashStarOrderService().SubmitOrders(Call(request, "MethodId=Order")).status;
            }
            finally
            {
                // Deleted in finally, so the row does not remain for later runs even if
                // SubmitOrders throws.
                brands.Delete(account.Id);
            }
            // A refusal of the credentials gives 13000, with the API's "Authorization failed" text
            // among the detailed messages.
            Assert.Equal(13000, status.StatusCode);
            Assert.Equal("There was a problem with your credentials.", status.StatusMessage);
            Assert.Contains(status.DetailedMessage, m => m.StartsWith("Authorization failed"));
        }
    }
}
