using System;
using MarsFramework.Entities;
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
                string[] pair = attribute.Split(new[] { '=' }, 2);
                data.appData.Attributes[pair[0]] = pair[1];
            }
            return data;
        }

        [Fact]
        public void OperationsNotOfferedAnswerNotImplemented()
        {
            var service = new CashStarOrderService();
            string expected = CashStar.Service.ErrorMessages.ResourceManager.GetString("NOT_IMPLEMENTED");
            Assert.StartsWith("10020|", expected);

            var status = service.CancelOrders(Call()).status;

            Assert.Equal(10020, status.StatusCode);
            Assert.Equal(expected.Split('|')[2], status.StatusMessage);
            Assert.Equal(expected.Split('|')[1], Assert.Single(status.DetailedMessage));
        }
    }
}
