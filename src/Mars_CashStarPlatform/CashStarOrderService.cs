/*
 * Handles order operations for an external gift-card provider. Only SubmitOrders does real work;
 * every other public operation returns a not-implemented status built from a pipe-delimited error
 * string. A submission is validated first: errors gather in SubmitOrdersResponseHelper, and the
 * brand is looked up through stored-procedure data access. Next an XML order or import request is
 * built from the first order entry's customizations. It is posted over HTTP with per-brand
 * credentials that are decrypted from storage, and the XML reply (order, egc or error) is mapped
 * into result customizations or a status. Instance fields carry state between these steps: event,
 * merchant code, message type, transaction id, endpoint and credentials.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Data.SqlClient;
using MarsFramework;
using Obvifen.MMS.Entities.Core;
using Obvifen.MMS.Entities.Order;
using MarsFramework.Entities;
using Obvifen.MMS.Entities.Performance;
using MarsFramework.Interfaces;
using CashStar.DataAccess;
using Obvifen.MMS.Entities.Performance.Interfaces;
using MarsHelper =  MarsFramework.Helpers.EventServiceHelper;
using System.IO;
using CashStar.Utilities;
using Entity = CashStar.Entity;
using Service = CashStar.Service;
using mssql = System.Data.SqlClient;
using MarsFramework.Cryptography;
using Obvifen.MMS.Entities.Common;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Linq;
using System.Text;
using System.Runtime.Remoting;
using System.Xml;

namespace CashStar
{
    [Serializable]
    public class CashStarOrderService : MarshalByRefObject, IOrderImpl, IDisposable
    {
        #region Class Variables
        /// <summary>
        /// Starts as the configured base URL. Each Invoke method overwrites it with the base plus a
        /// path suffix just before CallCashstar reads it, so suffixes never pile up across calls.
        /// </summary>
        private string EndpointUrl = ConfigurationManager.AppSettings["EndPointUrl"];
        /// <summary>
        /// Raw body of the latest provider reply. It is parsed, deserialized and logged (masked) by
        /// whichever Invoke method ran last.
        /// </summary>
        string strResponseStreamData = string.Empty;
        /// <summary>
        /// The username and password are filled by reference in getAuthenticationDetails and then
        /// passed to CallCashstar. Because they are fields, a brand lookup that finds no row leaves
        /// the values from an earlier call in place.
        /// </summary>
        string username;
        string password;
        /// <summary>
        /// Set by both request builders from the Brand customization, which validation has already
        /// swapped for the merchant code. The import endpoint path is built from it, so the builder
        /// must run before InvokeCashStarServiceForSubmitImportGiftCardOrder.
        /// </summary>
        string merchantCode = string.Empty;
        /// <summary>
        /// marsEvent is the caller's event, stored at the start of each public operation.
        /// providerEvent is the child event created around each outbound provider call.
        /// </summary>
        IEvent marsEvent;
        IEvent providerEvent;
        string operationName;
        /// <summary>
        /// Holds the transaction id exactly as received in the item customizations, not the
        /// reformatted audit number. It is echoed back to the caller as a response customization.
        /// </summary>
        string obvifenTransactionID;
        /// <summary>
        /// Compared with the upper-cased MethodId attribute, so "import" or "Import" also select
        /// the import path.
        /// </summary>
        const string conMethodImportValue = "IMPORT";
        const string conMethodImportName = "ImportData";
        /// <summary>
        /// Message type read from the MessageTypeId application attribute. Both builders pass it to
        /// the message lookup that fills challenge_description.
        /// </summary>
        int messageTypeId;
        #endregion

        #region Dependencies Injected

        /// <summary>
        /// Accumulates validation errors for one submission. Its Response is returned on validation
        /// failure and checked before the provider is called.
        /// </summary>
        public SubmitOrdersResponseHelper SubmitOrdersResponseHelper { get; set; }
        /// <summary>
        /// BrandAccessRepository, MessageAccessRepository and CashStarImplementation are replaced
        /// with new concrete instances inside the methods that use them. A value assigned from
        /// outside is therefore overwritten before use.
        /// </summary>
        public IDataAccess<Entity.Brand> BrandAccessRepository { get; set; }
        public IDataAccess<Entity.Message> MessageAccessRepository { get; set; }
        public Service.IWebRequest CashStarImplementation { get; set; }
        #endregion

        /// <summary>
        /// Only the helper is created here. The repositories and the web request object are created
        /// when first needed.
        /// </summary>
        public CashStarOrderService()
        {
            this.SubmitOrdersResponseHelper = new SubmitOrdersResponseHelper();
        }
        
        /// <summary>
        /// Every stub operation follows this pattern: record the caller's event, return a status
        /// parsed from ErrorFields.NOT_IMPLEMENTED, and log the response at Debug. If anything
        /// throws, the catch block returns a PROCESS_FAILURE status instead of propagating the
        /// exception.
        /// </summary>
        public OrderStatusSearchResult GetOrderStatus(MarsFramework.Entities.ImplementationDataObject data)
        {
            OrderStatusSearchResult response = null;

            try
            {
                marsEvent = data.iEvent;
                response = new OrderStatusSearchResult();
                // The ErrorFields strings hold three pipe-separated parts (code, detail template,
                // message), which PopulateStatus splits into StatusCode, DetailedMessage and
                // StatusMessage.
                response.status = this.PopulateStatus(ErrorFields.NOT_IMPLEMENTED, null, true);
                MarsHelper.MakeLogEntry("OrderStatusResponse", marsEvent, AppDomain.CurrentDomain.FriendlyName, response, Obvifen.MMS.Entities.Performance.Severity.Debug);
                return response;

            }
            catch (Exception ex)
            {
                // The response is null when the failure happened before it was constructed, so an
                // empty result is created to carry the error status.
                if (response == null)
                {
                    response = new OrderStatusSearchResult();
                }
               
                // These keys are substituted into the detail template of PROCESS_FAILURE. Each
                // key's text is replaced by its value, and then all braces are removed.
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add("ExternalServiceCallName", "CashStar");
                // The numeric prefix of the PROCESS_FAILURE string, or 0 if the prefix is not
                // numeric.
                parameters.Add("ErrorCode", GetStatusCodeFromErrorMessage(MarsFramework.ErrorFields.PROCESS_FAILURE).ToString());
                parameters.Add("ErrorDescription", "ProcessingError");
                if (response.status == null)
                {
                    response.status = new Obvifen.MMS.Entities.Core.ServiceStatus();
                }

                // This overload fills the existing status object in place and appends to its
                // DetailedMessage. It does not return a new one.
                this.PopulateStatus(response.status, MarsFramework.ErrorFields.PROCESS_FAILURE, parameters, true);
                MarsHelper.MakeLogEntry("ProcessingError", marsEvent, ex, AppDomain.CurrentDomain.FriendlyName, Obvifen.MMS.Entities.Performance.Severity.Critical);
                return response;
            }
        }

        /// <summary>
        /// Same stub behaviour as GetOrderStatus; only the result type and log label differ.
        /// </summary>
        public UpdateOrdersSearchResult UpdateOrders(MarsFramework.Entities.ImplementationDataObject data)
        {
            UpdateOrdersSearchResult response = null;

            try
            {
                marsEvent = data.iEvent;
                response = new UpdateOrdersSearchResult();
                response.status = this.PopulateStatus(ErrorFields.NOT_IMPLEMENTED, null, true);
                MarsHelper.MakeLogEntry("UpdateOrdersResponse", marsEvent, AppDomain.CurrentDomain.FriendlyName, response, Obvifen.MMS.Entities.Performance.Severity.Debug);
                return response;

            }
            catch (Exception ex)
            {
                if (response == null)
                {
                    response = new UpdateOrdersSearchResult();
                }

                Dictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add("ExternalServiceCallName", "CashStar");
                parameters.Add("ErrorCode", GetStatusCodeFromErrorMessage(MarsFramework.ErrorFields.PROCESS_FAILURE).ToString());
                parameters.Add("ErrorDescription", "ProcessingError");

                if (response.status == null)
                {
                    response.status = new Obvifen.MMS.Entities.Core.ServiceStatus();
                }
                this.PopulateStatus(response.status, MarsFramework.ErrorFields.PROCESS_FAILURE, parameters, true);
                MarsHelper.MakeLogEntry("ProcessingError", marsEvent, ex, AppDomain.CurrentDomain.FriendlyName, Obvifen.MMS.Entities.Performance.Severity.Critical);
                return response;
            }
        }

        /// <summary>
        /// Same stub behaviour as GetOrderStatus; it returns a not-implemented
        /// CancelOrdersSearchResult.
        /// </summary>
        public CancelOrdersSearchResult CancelOrders(MarsFramework.Entities.ImplementationDataObject data)
        {
            CancelOrdersSearchResult response = null;

            try
            {
                marsEvent = data.iEvent;
                response = new CancelOrdersSearchResult();

                response.status = this.PopulateStatus(ErrorFields.NOT_IMPLEMENTED, null, true);
                MarsHelper.MakeLogEntry("CancelOrdersResponse", marsEvent, AppDomain.CurrentDomain.FriendlyName, response, Obvifen.MMS.Entities.Performance.Severity.Debug);
                return response;

            }
            catch (Exception ex)
            {
                if (response == null)
                {
                    response = new CancelOrdersSearchResult();
                }

                Dictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add("ExternalServiceCallName", "CashStar");
                parameters.Add("ErrorCode", GetStatusCodeFromErrorMessage(MarsFramework.ErrorFields.PROCESS_FAILURE).ToString());
                parameters.Add("ErrorDescription", "ProcessingError");

                if (response.status == null)
                {
                    response.status = new Obvifen.MMS.Entities.Core.ServiceStatus();
                }
                this.PopulateStatus(response.status, MarsFramework.ErrorFields.PROCESS_FAILURE, parameters, true);
                MarsHelper.MakeLogEntry("ProcessingError", marsEvent, ex, AppDomain.CurrentDomain.FriendlyName, Obvifen.MMS.Entities.Performance.Severity.Critical);
                return response;
            }
        }

        /// <summary>
        /// Same stub behaviour as GetOrderStatus; it returns a not-implemented
        /// UpdatePendingFraudOrderSearchResult.
        /// </summary>
        public UpdatePendingFraudOrderSearchResult UpdatePendingFraudOrder(MarsFramework.Entities.ImplementationDataObject data)
        {
            UpdatePendingFraudOrderSearchResult response = null;

            try
            {
                marsEvent = data.iEvent;
                response = new UpdatePendingFraudOrderSearchResult();
                response.status = this.PopulateStatus(ErrorFields.NOT_IMPLEMENTED, null, true);
                MarsHelper.MakeLogEntry("UpdatePendingFraudOrderResponse", marsEvent, AppDomain.CurrentDomain.FriendlyName, response, Obvifen.MMS.Entities.Performance.Severity.Debug);
                return response;

            }
            catch (Exception ex)
            {
                if (response == null)
                {
                    response = new UpdatePendingFraudOrderSearchResult();
                }
                
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add("ExternalServiceCallName", "CashStar");
                parameters.Add("ErrorCode", GetStatusCodeFromErrorMessage(MarsFramework.ErrorFields.PROCESS_FAILURE).ToString());
                parameters.Add("ErrorDescription", "ProcessingError");
                if (response.status == null)
                {
                    response.status = new Obvifen.MMS.Entities.Core.ServiceStatus();
                }

                this.PopulateStatus(response.status, MarsFramework.ErrorFields.PROCESS_FAILURE, parameters, true);
                MarsHelper.MakeLogEntry("ProcessingError", marsEvent, ex, AppDomain.CurrentDomain.FriendlyName, Obvifen.MMS.Entities.Performance.Severity.Critical);
                return response;
            }
        }

        /// <summary>
        /// Same stub behaviour as GetOrderStatus; it returns a not-implemented
        /// NotifyOrderFulfillmentSearchResult.
        /// </summary>
        public NotifyOrderFulfillmentSearchResult NotifyOrderFulfillment(MarsFramework.Entities.ImplementationDataObject data)
        {
            NotifyOrderFulfillmentSearchResult response = null;

            try
            {
                marsEvent = data.iEvent;
                response = new NotifyOrderFulfillmentSearchResult();
                response.status = this.PopulateStatus(ErrorFields.NOT_IMPLEMENTED, null, true);
                MarsHelper.MakeLogEntry("NotifyOrderFulfillmentResponse", marsEvent, AppDomain.CurrentDomain.FriendlyName, response, Obvifen.MMS.Entities.Performance.Severity.Debug);
                return response;

            }
            catch (Exception ex)
            {
                if (response == null)
                {
                    response = new NotifyOrderFulfillmentSearchResult();
                }

                Dictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add("ExternalServiceCallName", "CashStar");
                parameters.Add("ErrorCode", GetStatusCodeFromErrorMessage(MarsFramework.ErrorFields.PROCESS_FAILURE).ToString());
                parameters.Add("ErrorDescription", "ProcessingError");
                if (response.status == null)
                {
                    response.status = new Obvifen.MMS.Entities.Core.ServiceStatus();
                }

                this.PopulateStatus(response.status, MarsFramework.ErrorFields.PROCESS_FAILURE, parameters, true);
                MarsHelper.MakeLogEntry("ProcessingError", marsEvent, ex, AppDomain.CurrentDomain.FriendlyName, Obvifen.MMS.Entities.Performance.Severity.Critical);
                return response;
            }
        }

        /// <summary>
        /// Same stub behaviour as GetOrderStatus; it returns a not-implemented
        /// OrderStatusExtendedSearchResult.
        /// </summary>
        public OrderStatusExtendedSearchResult GetOrderStatusExtended(MarsFramework.Entities.ImplementationDataObject data)
        {
            OrderStatusExtendedSearchResult response = null;

            try
            {
                marsEvent = data.iEvent;
                response = new OrderStatusExtendedSearchResult();
                response.status = this.PopulateStatus(ErrorFields.NOT_IMPLEMENTED, null, true);
                MarsHelper.MakeLogEntry("OrderStatusExtendedResponse", marsEvent, AppDomain.CurrentDomain.FriendlyName, response, Obvifen.MMS.Entities.Performance.Severity.Debug);
                return response;
            }
            catch (Exception ex)
            {
                if (response == null)
                {
                    response = new OrderStatusExtendedSearchResult();
                }
               
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add("ExternalServiceCallName", "CashStar");
                parameters.Add("ErrorCode", GetStatusCodeFromErrorMessage(MarsFramework.ErrorFields.PROCESS_FAILURE).ToString());
                parameters.Add("ErrorDescription", "ProcessingError");
                if (response.status == null)
                {
                    response.status = new Obvifen.MMS.Entities.Core.ServiceStatus();
                }
                this.PopulateStatus(response.status, MarsFramework.ErrorFields.PROCESS_FAILURE, parameters, true);
                MarsHelper.MakeLogEntry("ProcessingError", marsEvent, ex, AppDomain.CurrentDomain.FriendlyName, Obvifen.MMS.Entities.Performance.Severity.Critical);
                return response;
            }
        }

        /// <summary>
        /// Same stub behaviour as GetOrderStatus; it returns a not-implemented
        /// OrderLinePricingSearchResult.
        /// </summary>
        public OrderLinePricingSearchResult GetOrderLinePricing(MarsFramework.Entities.ImplementationDataObject data)
        {
            OrderLinePricingSearchResult response = null;

            try
            {
                marsEvent = data.iEvent;
                response = new OrderLinePricingSearchResult();
                response.status = this.PopulateStatus(ErrorFields.NOT_IMPLEMENTED, null, true);
                MarsHelper.MakeLogEntry("GetOrderLinePricingResponse", marsEvent, AppDomain.CurrentDomain.FriendlyName, response, Obvifen.MMS.Entities.Performance.Severity.Debug);
                return response;
            }
            catch (Exception ex)
            {
                if (response == null)
                {
                    response = new OrderLinePricingSearchResult();
                }
                
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add("ExternalServiceCallName", "CashStar");
                parameters.Add("ErrorCode", GetStatusCodeFromErrorMessage(MarsFramework.ErrorFields.PROCESS_FAILURE).ToString());
                parameters.Add("ErrorDescription", "ProcessingError");
                if (response.status == null)
                {
                    response.status = new Obvifen.MMS.Entities.Core.ServiceStatus();
                }
                this.PopulateStatus(response.status, MarsFramework.ErrorFields.PROCESS_FAILURE, parameters, true);
                MarsHelper.MakeLogEntry("ProcessingError", marsEvent, ex, AppDomain.CurrentDomain.FriendlyName, Obvifen.MMS.Entities.Performance.Severity.Critical);
                return response;
            }
        }

        #region helper functions

        /// <summary>
        /// This method populates the status object based on the error message. This method will be used to populate any of the status objects returned by MMS3
        /// </summary>
        /// <param name="status">ServiceStatus object to be populated</param>
        /// <param name="errorMessage">ErrorMessage of type string</param>
        /// <param name="parameters">Dictionary containing the parameters to be replaced in the detailed Message</param>
        /// <param name="populateDetailedMessage">Specified whether the DetailedMessage should also be populated</param>
        /// <returns>Status object populated with the appropriate values</returns>
        private void PopulateStatus(ServiceStatus status, string errorMessage, Dictionary<string, string> parameters, bool populateDetailedMessage)
        {
            // Receives the parsed code. A non-numeric first segment leaves StatusCode at 0.
            int statusCode = 0;
            try
            {
                if (status != null)
                {
                    // Created only when missing, so an existing list keeps its earlier entries and
                    // the new detail is appended.
                    if (status.DetailedMessage == null)
                    {
                        status.DetailedMessage = new Collection<String>();
                    }

                    // The error string must have at least three '|' segments, because indexes 1
                    // and 2 are read below. With fewer segments the index access throws and the
                    // exception is rethrown to the caller.
                    string[] errorMessages = errorMessage.Split('|');

                    if (errorMessages.Length != 0)
                    {
                        status.StatusCode = int.TryParse(errorMessages[0], out statusCode) ? statusCode : 0;
                        if (populateDetailedMessage)
                        {
                            // The detail template is the second segment. Parameter keys are
                            // matched as bare text, and braces are stripped after each
                            // substitution.
                            string newErrorMessage = errorMessages[1];
                            if (parameters != null)
                            {
                                foreach (var parameter in parameters)
                                {
                                    newErrorMessage = newErrorMessage.Replace(string.Format("{0}", parameter.Key), parameter.Value);
                                    newErrorMessage = newErrorMessage.Replace("{", "");
                                    newErrorMessage = newErrorMessage.Replace("}", "");
                                }
                            }
                            status.DetailedMessage.Add(newErrorMessage);
                        }
                        // The third segment becomes the short status message whether or not the
                        // detailed message was filled.
                        status.StatusMessage = errorMessages[2];
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region SubmitOrders related methods


        /// <summary>
        /// This method validates the request and processes the request only if the validation succeeds, else an error response would be returned
        /// </summary>
        /// <param name="data">Represents ImplementationDataObject</param>
        /// <returns>Populated SubmitOrdersSearchResult object</returns>
        public SubmitOrdersSearchResult SubmitOrders(MarsFramework.Entities.ImplementationDataObject data)
        {
            SubmitOrdersSearchResult submitOrdersSearchResult = null;

            try
            {
                // MethodData must be a SubmitOrdersSearchOptions. A failed cast, or any other
                // exception from the private overload, ends in the catch below as a
                // PROCESS_FAILURE status.
                submitOrdersSearchResult = this.SubmitOrders((SubmitOrdersSearchOptions)(data.MethodData), data.appData, data.iEvent);
                return submitOrdersSearchResult;
            }
            catch (Exception ex)
            {
                if (submitOrdersSearchResult == null)
                {
                    submitOrdersSearchResult = new SubmitOrdersSearchResult();
                }
               
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add("ExternalServiceCallName", "CashStar");
                parameters.Add("ErrorCode", GetStatusCodeFromErrorMessage(MarsFramework.ErrorFields.PROCESS_FAILURE).ToString());
                parameters.Add("ErrorDescription", "ProcessingError");
                if (submitOrdersSearchResult.status == null)
                {
                    submitOrdersSearchResult.status = new Obvifen.MMS.Entities.Core.ServiceStatus();
                }

                this.PopulateStatus(submitOrdersSearchResult.status, MarsFramework.ErrorFields.PROCESS_FAILURE, parameters, true);
                MarsHelper.MakeLogEntry("ProcessingError", marsEvent, ex, AppDomain.CurrentDomain.FriendlyName, Obvifen.MMS.Entities.Performance.Severity.Critical);

                return submitOrdersSearchResult;
            }
        }

        private SubmitOrdersSearchResult SubmitOrders(SubmitOrdersSearchOptions searchOptions, MarsFramework.Entities.ApplicationData appData, Obvifen.MMS.Entities.Performance.Interfaces.IEvent iEvent)
        {
            SubmitOrdersSearchResult response = null;
            bool isValid = true;
            try
            {
                marsEvent = iEvent;
                // Prepares the helper for this request. Everything validation appends, and the
                // status checked in ProcessSubmitOrdersRequest, lives in the helper's Response.
                SubmitOrdersResponseHelper.Initialize(searchOptions);
                // MethodId selects the import path or the regular order path. UseDummyValue is
                // passed on to the import builder.
                string methodIdentifier = appData.GetAttributeValueByCd("MethodId");
                string dummyVal = appData.GetAttributeValueByCd("UseDummyValue");
                // A missing attribute becomes "0" and so 0. A non-numeric value, or one outside
                // the short range, throws and is reported by the public SubmitOrders as
                // PROCESS_FAILURE.
                messageTypeId = Convert.ToInt16(appData.GetAttributeValueByCd("MessageTypeId") ?? "0");
                // Ensures a non-null webServiceRequest on the options before validation and
                // building read the request.
                if (searchOptions.webServiceRequest == null)
                    searchOptions.webServiceRequest = new Obvifen.MMS.Entities.Common.WebServiceRequest();

                // Returns the helper's Response with any appended errors. When isValid is false,
                // that response is logged and returned without building or sending anything.
                response = this.ValidateSubmitOrdersRequest(searchOptions, appData, methodIdentifier, out isValid);
                if (!isValid)
                {
                    MarsHelper.MakeLogEntry("Validation Failed", iEvent, AppDomain.CurrentDomain.FriendlyName, response.status, Obvifen.MMS.Entities.Performance.Severity.Debug);
                    return response;
                }
               
                // Builds the request, calls the provider when no error status is recorded, and
                // maps the reply.
                response = this.ProcessSubmitOrdersRequest(searchOptions, methodIdentifier, dummyVal);
                return response;

            }
            catch
            {
                throw;
            }
        }

        private IEvent InitializeEvent(string serviceCode, string clientName, IEvent parentEvent)
        {
            // Builds a child event that shares the parent's TransactionID but gets a fresh
            // EventID. A parent that is not an MMSEvent gives a null ParentEvent. The service id
            // is resolved from a code of the form "CashStar.<operation>", and the event starts in
            // PreServiceCall mode.
            IEvent obj = null;
            try
            {
                obj = new MMSEvent();
                obj.ParentEvent = parentEvent as MMSEvent;
                obj.EventID = Guid.NewGuid();
                obj.TransactionID = parentEvent.TransactionID;
                obj.ServiceID = MarsHelper.GetServiceIdFromServiceCode(serviceCode);
                obj.ClientName = clientName;
                obj.StartDateTime = DateTime.Now;
                obj.Mode = Mode.PreServiceCall;

            }
            catch
            {
                throw;
            }
            return obj;
        }

        private void InitializeProviderEvent(IEvent parentEvent, string operationName)
        {
            try
            {
                // The service code prefix is joined with the operation name, for example
                // "CashStar.SubmitOrders", and resolved to a service id in InitializeEvent.
                string ServiceCode = "CashStar";
                this.operationName = operationName;
                // The client name comes from marsEvent, so SubmitOrders must have stored the
                // caller's event first. The new event replaces providerEvent and is passed to
                // CreateEvent at once.
                providerEvent = InitializeEvent(ServiceCode + "." + operationName, marsEvent.ClientName, parentEvent);
                MarsHelper.CreateEvent((MMSEvent)providerEvent);

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Must follow InitializeProviderEvent, because it dereferences providerEvent. It stamps
        /// the end time and mode and passes the same event, with the same EventID, to CreateEvent a
        /// second time.
        /// </summary>
        private void UpdateProviderEvent(Obvifen.MMS.Entities.Performance.Mode mode)
        {
            try
            {
                providerEvent.EndDateTime = DateTime.Now;
                providerEvent.Mode = mode;
                MarsHelper.CreateEvent((MMSEvent)providerEvent);

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Virtual so a subclass can replace the outbound HTTP call. It always creates a new
        /// CashStarWebRequest and posts to the current EndpointUrl, which the calling Invoke method
        /// has just set.
        /// </summary>
        protected virtual string CallCashstar(string postData, string userName, string password)
        {
            string responseStreamData = string.Empty;
            CashStarImplementation = new Service.CashStarWebRequest();
            responseStreamData = CashStarImplementation.SendRequest(EndpointUrl, postData, userName, password);
            return responseStreamData;
        }

        private SubmitOrdersSearchResult InvokeCashStarServiceForSubmitOrders(string requeststring, SubmitOrdersSearchOptions request)
        {
            SubmitOrdersSearchResult response = new SubmitOrdersSearchResult();
            Entity.order orderResponse = null;
            Entity.error orderError = null;
            try
            {
                // Steps must run in this order: provider event, credentials, endpoint, call, and
                // then the event update.
                this.InitializeProviderEvent(marsEvent, "SubmitOrders");
                // Fills the username and password fields from the brand row chosen by the order's
                // EGIFT_CUSTSVC_TEMPLATE customization, or from the default row.
                this.getAuthenticationDetails(request, ref username, ref password);
                EndpointUrl = ConfigurationManager.AppSettings["EndPointUrl"] + "order/";
                // Request and reply are logged only after maskSensitiveInfo has replaced the
                // configured values with asterisks.
                MarsHelper.MakeLogEntry("Sending SubmitOrders request to Cashstar", providerEvent, AppDomain.CurrentDomain.FriendlyName, maskSensitiveInfo(requeststring), Severity.Debug);
                strResponseStreamData = this.CallCashstar(requeststring, username, password);
                MarsHelper.MakeLogEntry("Received SubmitOrders response from Cashstar", providerEvent, AppDomain.CurrentDomain.FriendlyName, maskSensitiveInfo(strResponseStreamData), Severity.Debug);

                // The event moves to PostServiceCall only when a body came back. A null body then
                // fails in XDocument.Parse and the catch sets Exception mode instead.
                if (strResponseStreamData != null)
                    this.UpdateProviderEvent(Mode.PostServiceCall);

                // When the helper's Response carries a serverError value, that response is
                // returned unchanged and the body is not parsed.
                if (SubmitOrdersResponseHelper.Response.serverError.HasValue)
                {
                    response = SubmitOrdersResponseHelper.Response;
                    return response;
                }
                // Elements on the document matches the root element only. A root of "order" is a
                // success and a root of "error" is a provider failure. Any other root leaves both
                // null, and the response is returned with no status set.
                var document = XDocument.Parse(strResponseStreamData, LoadOptions.None);
                if (document != null)
                {
                    if (document.Elements("order").Any())
                    {
                        orderResponse = this.Deserialize<Entity.order>(strResponseStreamData);
                    }
                    else if (document.Elements("error").Any())
                    {
                        orderError = this.Deserialize<Entity.error>(strResponseStreamData);
                    }
                }
                if (orderResponse != null)
                {
                    // The result always has one order entry containing one ship-to group with one
                    // order line. All card data travels in that line's customizations.
                    Collection<OrderEntryResponse> orderEntryResponses = new Collection<OrderEntryResponse>();
                    OrderEntryResponse oer = new OrderEntryResponse();
                    oer.orderStatusInfo = new OrderStatusInfo();
                    oer.orderStatusInfo.orderStatusDetail = new OrderEntryOrderStatusDetail();
                    oer.orderStatusInfo.orderStatusDetail.shipToGroupStatuses = new Collection<ShipToGroupStatus>();
                    ShipToGroupStatus st = new ShipToGroupStatus();
                    st.orderLineStatuses = new Collection<OrderEntryOrderLineStatus>();
                    OrderEntryOrderLineStatus orderEntryOrderLineStatus = new OrderEntryOrderLineStatus();
                    orderEntryOrderLineStatus.orderItemCustomizations = new Collection<OrderItemCustomization>();
                    orderEntryOrderLineStatus.orderItemCustomizations.Add(new OrderItemCustomization { customCode = "ObvifenTransactionId", customValue = obvifenTransactionID });
                    orderEntryOrderLineStatus.orderItemCustomizations.Add(new OrderItemCustomization { customCode = "VendorTransactionId", customValue = orderResponse.order_number });
                    // For several cards, each value list is joined with '|'. Empty values are
                    // skipped, so positions in the three lists line up only when every card
                    // supplies all three fields.
                    if (orderResponse.egc.Count > 1)
                    {
                        StringBuilder primaryId = new StringBuilder();
                        StringBuilder egcCode = new StringBuilder();
                        StringBuilder accessURL = new StringBuilder();
                        for (int i = 0; i < orderResponse.egc.Count; i++)
                        {
                            if (!string.IsNullOrEmpty(orderResponse.egc[i].egc_code))
                            {
                                egcCode.Append(orderResponse.egc[i].egc_code + "|");
                            }
                            if (!string.IsNullOrEmpty(orderResponse.egc[i].url))
                            {
                                accessURL.Append(orderResponse.egc[i].url + "|");
                            }
                            if (!string.IsNullOrEmpty(orderResponse.egc[i].egc_number))
                            {
                                // Only the last nine characters of a card number are kept. For
                                // example, "1234567890123" (13 chars) becomes "567890123", and a
                                // number of nine or fewer characters is kept whole.
                                if (orderResponse.egc[i].egc_number.Length > 9)
                                {
                                    primaryId.Append(orderResponse.egc[i].egc_number.Substring(orderResponse.egc[i].egc_number.Length - 9) + "|");

                                }
                                else
                                {
                                    primaryId.Append(orderResponse.egc[i].egc_number + "|");
                                }
                            }
                        }
                        // Worked case: two cards with numbers "1234567890123" and "55" give
                        // "567890123|55|", and the trailing '|' is trimmed below to
                        // "567890123|55".
                        string primaryIdStr = primaryId.ToString();
                        string egcCodeStr = egcCode.ToString();
                        string accessURLStr = accessURL.ToString();
                        // Each joined list has its final '|' removed. A list with no values
                        // becomes an empty string.
                        orderEntryOrderLineStatus.orderItemCustomizations.Add(new OrderItemCustomization { customCode = "PrimaryId", customValue = !string.IsNullOrEmpty(primaryIdStr) ? primaryIdStr.Substring(0, primaryIdStr.Length - 1) : string.Empty });
                        orderEntryOrderLineStatus.orderItemCustomizations.Add(new OrderItemCustomization { customCode = "SecondaryId", customValue = !string.IsNullOrEmpty(egcCodeStr) ? egcCodeStr.Substring(0, egcCodeStr.Length - 1) : string.Empty });
                        orderEntryOrderLineStatus.orderItemCustomizations.Add(new OrderItemCustomization { customCode = "AccessURL", customValue = !string.IsNullOrEmpty(accessURLStr) ? accessURLStr.Substring(0, accessURLStr.Length - 1) : string.Empty });
                    }
                    else
                    {
                        // With exactly one card, its fields are used directly. An empty egc list
                        // makes egc[0] throw, which the catch reports as SUBSYTEM_EXCEPTION.
                        orderEntryOrderLineStatus.orderItemCustomizations.Add(new OrderItemCustomization { customCode = "PrimaryId", customValue = 
                            !string.IsNullOrEmpty(orderResponse.egc[0].egc_number) ?
                            orderResponse.egc[0].egc_number.Length > 9 ?
                            orderResponse.egc[0].egc_number.Substring(orderResponse.egc[0].egc_number.Length - 9) : orderResponse.egc[0].egc_number  : string.Empty
                        });
                        // The code and URL of the single card are passed on as received, including
                        // null.
                        orderEntryOrderLineStatus.orderItemCustomizations.Add(new OrderItemCustomization { customCode = "SecondaryId", customValue = orderResponse.egc[0].egc_code });
                        orderEntryOrderLineStatus.orderItemCustomizations.Add(new OrderItemCustomization { customCode = "AccessURL", customValue = orderResponse.egc[0].url });
                    }

                    st.orderLineStatuses.Add(orderEntryOrderLineStatus);
                    oer.orderStatusInfo.orderStatusDetail.shipToGroupStatuses.Add(st);
                    orderEntryResponses.Add(oer);
                    response.orderEntryResponses = orderEntryResponses;
                    // Success is reported through a status parsed from ErrorFields.SUCCESS, with
                    // its detailed message filled.
                    response.status = this.PopulateStatus(ErrorFields.SUCCESS, null, true);
                }
                else if (orderError != null)
                {
                    // Translates the provider's error_code into a framework status. The provider's
                    // message, or a fixed fallback, becomes the detailed message.
                    response.status = this.GetMarsStatusFromCashStarResponse(orderError.error_code, orderError.message);
                }

            }
            catch (Exception ex)
            {
                // Any failure after the provider event exists marks that event as Exception before
                // a status is chosen.
                this.UpdateProviderEvent(Mode.Exception);

                // Only an exception whose message, trimmed and lower-cased, equals this exact text
                // is reported as TIMEOUT. Every other exception, including parse or
                // deserialization errors, becomes SUBSYTEM_EXCEPTION.
                if (ex.Message != null && ex.Message.Trim().ToLower().Equals("the operation has timed out"))
                {
                    MarsHelper.MakeLogEntry("ProcessingError", providerEvent, ex, AppDomain.CurrentDomain.FriendlyName, Obvifen.MMS.Entities.Performance.Severity.Critical);
                    response.status = this.PopulateStatus(ErrorFields.TIMEOUT, null, true);
                }
                else
                {
                    MarsHelper.MakeLogEntry("ProcessingError", providerEvent, ex, AppDomain.CurrentDomain.FriendlyName, Obvifen.MMS.Entities.Performance.Severity.Critical);
                    response.status = this.PopulateStatus(ErrorFields.SUBSYTEM_EXCEPTION, null, true);
                }
            }
            return response;
        }

        private SubmitOrdersSearchResult InvokeCashStarServiceForSubmitImportGiftCardOrder(string requeststring, SubmitOrdersSearchOptions request)
        {
            SubmitOrdersSearchResult response = new SubmitOrdersSearchResult();
            Entity.egc orderResponse = null;
            Entity.error orderError = null;
            
            try
            {
                // Same sequence as the regular order call but for a single imported card. The
                // provider event uses the operation name ImportGiftCardSubmitOrders.
                this.InitializeProviderEvent(marsEvent, "ImportGiftCardSubmitOrders");
                this.getAuthenticationDetails(request, ref username, ref password);
                // The URL path embeds merchantCode, set by
                // BuildCashStarImportGiftCardOrderRequest. For a base ending in "/", it reads base
                // + "merchant/<code>/import/".
                EndpointUrl = ConfigurationManager.AppSettings["EndPointUrl"] + "merchant/" + merchantCode + "/import/";
                MarsHelper.MakeLogEntry("Sending Import Gift Card SubmitOrders request to Cashstar", providerEvent, AppDomain.CurrentDomain.FriendlyName, maskSensitiveInfo(requeststring), Severity.Debug);
                strResponseStreamData = this.CallCashstar( requeststring,  username,  password);
                MarsHelper.MakeLogEntry("Received Import Gift Card SubmitOrders response from Cashstar", providerEvent, AppDomain.CurrentDomain.FriendlyName, maskSensitiveInfo(strResponseStreamData), Severity.Debug);

                if (strResponseStreamData != null)
                    this.UpdateProviderEvent(Mode.PostServiceCall);

                // A server error recorded in the helper short-circuits the reply, as in the
                // regular order call.
                if (SubmitOrdersResponseHelper.Response.serverError.HasValue)
                {
                    response = SubmitOrdersResponseHelper.Response;
                    return response;
                }

                var document = XDocument.Parse(strResponseStreamData, LoadOptions.None);
                if (document != null)
                {
                    // A successful import reply has an "egc" root rather than "order". The result
                    // therefore carries no VendorTransactionId, only the transaction id, card
                    // number, code and URL.
                    if (document.Elements("egc").Any())
                    {
                        orderResponse = this.Deserialize<Entity.egc>(strResponseStreamData);
                    }
                    else if (document.Elements("error").Any())
                    {
                        orderError = this.Deserialize<Entity.error>(strResponseStreamData);
                    }

                }
                if (orderResponse != null)
                {
                    Collection<OrderEntryResponse> orderEntryResponses = new Collection<OrderEntryResponse>();
                    OrderEntryResponse oer = new OrderEntryResponse();
                    oer.orderStatusInfo = new OrderStatusInfo();
                    oer.orderStatusInfo.orderStatusDetail = new OrderEntryOrderStatusDetail();
                    oer.orderStatusInfo.orderStatusDetail.shipToGroupStatuses = new Collection<ShipToGroupStatus>();
                    ShipToGroupStatus st = new ShipToGroupStatus();
                    st.orderLineStatuses = new Collection<OrderEntryOrderLineStatus>();
                    OrderEntryOrderLineStatus orderEntryOrderLineStatus = new OrderEntryOrderLineStatus();
                    orderEntryOrderLineStatus.orderItemCustomizations = new Collection<OrderItemCustomization>();
                    orderEntryOrderLineStatus.orderItemCustomizations.Add(new OrderItemCustomization { customCode = "ObvifenTransactionId", customValue = obvifenTransactionID });
                    // Same last-nine-characters rule for the card number as in the regular order
                    // reply. An empty number becomes an empty string.
                    orderEntryOrderLineStatus.orderItemCustomizations.Add(new OrderItemCustomization { customCode = "PrimaryId", customValue = !string.IsNullOrEmpty(orderResponse.egc_number) ? orderResponse.egc_number.Length > 9 ? orderResponse.egc_number.Substring(orderResponse.egc_number.Length - 9) : orderResponse.egc_number : string.Empty });
                    orderEntryOrderLineStatus.orderItemCustomizations.Add(new OrderItemCustomization { customCode = "SecondaryId", customValue = orderResponse.egc_code });
                    orderEntryOrderLineStatus.orderItemCustomizations.Add(new OrderItemCustomization { customCode = "AccessURL", customValue = orderResponse.url });
                    
                    st.orderLineStatuses.Add(orderEntryOrderLineStatus);
                    oer.orderStatusInfo.orderStatusDetail.shipToGroupStatuses.Add(st);
                    orderEntryResponses.Add(oer);
                    response.orderEntryResponses = orderEntryResponses;
                    response.status = this.PopulateStatus(ErrorFields.SUCCESS, null, true);
                }
                else if (orderError != null)
                {
                    response.status = this.GetMarsStatusFromCashStarResponse(orderError.error_code, orderError.message);
                }
            }
            catch (Exception ex)
            {
                this.UpdateProviderEvent(Mode.Exception);

                if (ex.Message != null && ex.Message.Trim().ToLower().Equals("the operation has timed out"))
                {
                    MarsHelper.MakeLogEntry("ProcessingError", providerEvent, ex, AppDomain.CurrentDomain.FriendlyName, Obvifen.MMS.Entities.Performance.Severity.Critical);
                    response.status = this.PopulateStatus(ErrorFields.TIMEOUT, null, true);
                }
                else
                {
                    MarsHelper.MakeLogEntry("ProcessingError", providerEvent, ex, AppDomain.CurrentDomain.FriendlyName, Obvifen.MMS.Entities.Performance.Severity.Critical);
                    response.status = this.PopulateStatus(ErrorFields.SUBSYTEM_EXCEPTION, null, true);
                }
            }
            return response;
        }

        /// <summary>
        /// The XmlSerializer maps the root element to T, so the caller must first confirm the root
        /// name; a mismatch throws InvalidOperationException. The reader is disposed once
        /// deserialization returns.
        /// </summary>
        private T Deserialize<T>(string strResponseStreamData) where T : class
        {
            XmlSerializer orderXml = new XmlSerializer(typeof(T));
            using (TextReader reader = new StringReader(strResponseStreamData))
            {
                return (T)orderXml.Deserialize(reader);
            }
        }

        ///<summary>
        /// Method to Process SubmitOrders request
        ///</summary>
        ///<param name="request">Object of SubmitOrdersSearchOptions</param>
        ///<returns>Populated SubmitOrdersSearchResult object</returns>
        private SubmitOrdersSearchResult ProcessSubmitOrdersRequest(SubmitOrdersSearchOptions request, string methodIdentifier, string dummyVal)
        {
            SubmitOrdersSearchResult response = null;
            try
            {
                response = new SubmitOrdersSearchResult();

                string requestString = string.Empty;

                // Upper-casing makes the comparison case-insensitive. Any other value, including
                // an empty one, takes the regular order path.
                if (methodIdentifier.ToUpper() == conMethodImportValue)
                {
                    // Building the request also sets merchantCode and obvifenTransactionID, which
                    // the invoke step needs.
                    requestString = BuildCashStarImportGiftCardOrderRequest(request, dummyVal);

                    // The provider is called only when the helper holds no status or a status with
                    // code 0. Otherwise that recorded status is returned with no call made.
                    if (SubmitOrdersResponseHelper.Response.status == null 
                        || (SubmitOrdersResponseHelper.Response.status != null && SubmitOrdersResponseHelper.Response.status.StatusCode == 0))
                    {
                        response = this.InvokeCashStarServiceForSubmitImportGiftCardOrder(requestString, request);
                    }
                    else
                    {
                        response.status = SubmitOrdersResponseHelper.Response.status;
                    }
                }
                else
                {
                    // The regular order builder, followed by the same helper-status check before
                    // the order call.
                    requestString = BuildCashStarOrderRequest(request);
                    if (SubmitOrdersResponseHelper.Response.status == null
                        || (SubmitOrdersResponseHelper.Response.status != null && SubmitOrdersResponseHelper.Response.status.StatusCode == 0))
                    {
                        response = this.InvokeCashStarServiceForSubmitOrders(requestString, request);
                    }
                    else
                    {
                        response.status = SubmitOrdersResponseHelper.Response.status;
                    }
                }


                return response;
            }
            catch
            {
                throw;
            }
        }

        private string BuildCashStarOrderRequest(SubmitOrdersSearchOptions submitOrdersSearchOptions)
        {
            string retVal = string.Empty;
            string template_code = string.Empty;
            string orgCode = string.Empty;
            string challengeDescription = string.Empty;
            string emailTemplateCode = string.Empty;
            string faceplateCode = string.Empty;
            try
            {
                Entity.order orderRequest = new Entity.order();

                // Without at least one order entry, the loop below is skipped and an empty order
                // element is serialized.
                if (submitOrdersSearchOptions != null && submitOrdersSearchOptions.orderEntryRequests != null
                    && submitOrdersSearchOptions.orderEntryRequests.Count > 0)
                {
                    // Only the first order entry and its first inventory item are read. Further
                    // entries or items in the request do not affect what is sent.
                    var shipToInfoObject = submitOrdersSearchOptions.orderEntryRequests[0].shipToInfo;
                    var itemCustomizations = submitOrdersSearchOptions.orderEntryRequests[0].inventoryOrderItems[0].itemCustomizations;
                    var orderCustomizations = submitOrdersSearchOptions.orderEntryRequests[0].orderCustomizations;
                    // The raw transaction id is kept for the response. The audit number sent out
                    // is reformatted: split on '-', the second part left-padded to two digits if
                    // it has one character, and any parts after the second dropped. For example,
                    // "AB-7-X" becomes "AB-07", and "AB7" stays "AB7".
                    string mTransId = itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("ObvifenTransactionId")) != null ?
                        itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("ObvifenTransactionId")).parameterValue : string.Empty;
                    obvifenTransactionID = mTransId;
                    if (!string.IsNullOrEmpty(mTransId))
                    {
                        string[] strArray = mTransId.Split('-');
                        if (strArray != null && strArray.Length > 1)
                        {
                            string strVal1 = strArray[0];
                            string strVal2 = strArray[1];

                            if (!string.IsNullOrEmpty(strVal2) && strVal2.Length == 1)
                            {
                                strVal2 = strVal2.PadLeft(2, '0');
                            }

                            mTransId = string.Format("{0}-{1}", strVal1, strVal2);
                        }
                        // audit_number is set only when a transaction id was supplied.
                        orderRequest.audit_number = mTransId;
                    }
                   
                    // This path sends the EGIFTLANG value unchanged. The import path instead maps
                    // it through GetLanguageCode.
                    orderRequest.language_code = itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("EGIFTLANG")) != null ?
                        itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("EGIFTLANG")).parameterValue : string.Empty;
                    template_code = itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("TEMPCODE")) != null ?
                        itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("TEMPCODE")).parameterValue : string.Empty;
                    orgCode = itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("OrganizationCode")) != null ?
                       itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("OrganizationCode")).parameterValue : string.Empty;
                     
                    // The order-level EGIFT_CUSTSVC_TEMPLATE value is sent as each card's
                    // thesaurus_code. It is empty when there are no order customizations.
                    challengeDescription = orderCustomizations != null && orderCustomizations.Count > 0 ? orderCustomizations.FirstOrDefault(p => p.parameterName.Equals("EGIFT_CUSTSVC_TEMPLATE")) != null ?
                         orderCustomizations.FirstOrDefault(p => p.parameterName.Equals("EGIFT_CUSTSVC_TEMPLATE")).parameterValue : string.Empty : string.Empty;
                    // The recipient email is preferred and the purchaser email is the fallback.
                    // The chosen address becomes both the card's challenge and its delivery
                    // target.
                    emailTemplateCode = itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("EMAILRCPNT")) != null ?
                         itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("EMAILRCPNT")).parameterValue : string.Empty;
                    if (string.IsNullOrEmpty(emailTemplateCode))
                    {
                        emailTemplateCode = itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("EMAILPRCHR")) != null ?
                     itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("EMAILPRCHR")).parameterValue : string.Empty;
                    }
                    faceplateCode = itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("FACEPLATE")) != null ?
                        itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("FACEPLATE")).parameterValue : string.Empty;
                    
                    orderRequest.egc = new Collection<Entity.egc>();

                    // One card element is created per unit of quantity. "3" gives three identical
                    // cards, "0" gives none, and a non-numeric value throws.
                    for (int i = 0; i < Convert.ToInt16(submitOrdersSearchOptions.orderEntryRequests[0].inventoryOrderItems[0].quantity); i++)
                    {
                        orderRequest.egc.Add(new Entity.egc());
                        // By this point the Brand value is the merchant code written back during
                        // validation. merchantCode keeps the value from the last card.
                        orderRequest.egc[i].merchant_code = itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("Brand")) != null ?
                        itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("Brand")).parameterValue : string.Empty;
                        merchantCode = orderRequest.egc[i].merchant_code;
                        // initial_balance is set only when MarketPrice exists and is non-empty.
                        // Convert.ToDecimal parses with the current culture and throws on text it
                        // cannot read.
                        if (itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("MarketPrice")) != null)
                        {
                            if (!(string.IsNullOrEmpty(itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("MarketPrice")).parameterValue)))
                            {
                                orderRequest.egc[i].initial_balance = Convert.ToDecimal(itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("MarketPrice")).parameterValue);
                            }
                        }
                        orderRequest.egc[i].thesaurus_code = challengeDescription;
                        orderRequest.egc[i].template_code = template_code;
                        orderRequest.egc[i].faceplate_code = faceplateCode;
                        orderRequest.egc[i].promo_code = orgCode;
                        // The message table is queried once per card. An empty or missing text
                        // falls back to a fixed prompt.
                        Entity.Message message = getMessageDetailsByMessageTypeID(messageTypeId, orderRequest.language_code);
                        if (!string.IsNullOrEmpty(message.MessageText))
                        {
                            orderRequest.egc[i].challenge_description = message.MessageText;
                        }
                        else
                        {
                            orderRequest.egc[i].challenge_description = "your email address";
                        }
                        orderRequest.egc[i].challenge = emailTemplateCode;

                        Entity.DeliveryInfo deliveryInfo = new Entity.DeliveryInfo();
                        // Every card is delivered by email through the provider, scheduled at the
                        // current UTC time.
                        deliveryInfo.delivered_by = "CASHSTAR";
                        deliveryInfo.method = "EMAIL";
                        deliveryInfo.scheduled = DateTime.UtcNow;
                        deliveryInfo.target = emailTemplateCode;
                        orderRequest.egc[i].delivery = deliveryInfo;

                        Entity.MessageInfo messageData = new Entity.MessageInfo();
                        // The sender title comes from the order-level CORR_HEADER_TITLE and is
                        // truncated to 30 characters. The recipient name is truncated to 25, and
                        // the body is the ship-to key's shippingText or empty.
                        messageData.from = orderCustomizations != null && orderCustomizations.Count > 0 ? orderCustomizations.FirstOrDefault(p => p.parameterName.Equals("CORR_HEADER_TITLE")) != null ?
                            orderCustomizations.FirstOrDefault(p => p.parameterName.Equals("CORR_HEADER_TITLE")).parameterValue.Truncate(30) : string.Empty : string.Empty;
                        messageData.to = itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("ShipToName")) != null ?
                           itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("ShipToName")).parameterValue.Truncate(25) : string.Empty;
                        messageData.body = shipToInfoObject != null ? shipToInfoObject.shipToInfoShiptoKey != null ? shipToInfoObject.shipToInfoShiptoKey.shippingText : string.Empty : string.Empty;
                        orderRequest.egc[i].message = messageData;
                    }

                }
                // The populated order, or an empty one if the guard failed, is serialized to the
                // XML body that is posted.
                retVal = XmlHelper.ObjectToXml<Entity.order>(orderRequest);
            }
            catch
            {
                throw;
            }
            return retVal;
        }

        private string BuildCashStarImportGiftCardOrderRequest(SubmitOrdersSearchOptions submitOrdersSearchOptions, string dummyVal)
        {
            string retVal = string.Empty;
            string template_code = string.Empty;
            string emailTemplateCode = string.Empty;
            string challenge = string.Empty;
            string orgCode = string.Empty;
            try
            {
                // An import sends a single card element. Validation requires quantity "1" on this
                // path.
                Entity.egc orderRequest = new Entity.egc();

                if (submitOrdersSearchOptions != null && submitOrdersSearchOptions.orderEntryRequests != null
                    && submitOrdersSearchOptions.orderEntryRequests.Count > 0)
                {
                    var shipToInfoObject = submitOrdersSearchOptions.orderEntryRequests[0].shipToInfo;
                    var itemCustomizations = submitOrdersSearchOptions.orderEntryRequests[0].inventoryOrderItems[0].itemCustomizations;
                    var orderCustomizations = submitOrdersSearchOptions.orderEntryRequests[0].orderCustomizations;
                    string mTransId = itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("ObvifenTransactionId")) != null ?
                        itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("ObvifenTransactionId")).parameterValue : string.Empty;
                    // The field keeps the raw id for the reply. The padded form computed below is
                    // not placed into the import request.
                    obvifenTransactionID = mTransId;
                    if (!string.IsNullOrEmpty(mTransId))
                    {
                        string[] strArray = mTransId.Split('-');
                        if (strArray != null && strArray.Length > 1)
                        {
                            string strVal1 = strArray[0];
                            string strVal2 = strArray[1];

                            if (!string.IsNullOrEmpty(strVal2) && strVal2.Length == 1)
                            {
                                strVal2 = strVal2.PadLeft(2, '0');
                            }

                            mTransId = string.Format("{0}-{1}", strVal1, strVal2);
                        }
                    }
                    
                    template_code = itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("TEMPCODE")) != null ?
                        itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("TEMPCODE")).parameterValue : string.Empty;
                    orgCode = itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("OrganizationCode")) != null ?
                        itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("OrganizationCode")).parameterValue : string.Empty;

                    challenge = orderCustomizations != null && orderCustomizations.Count > 0 ? orderCustomizations.FirstOrDefault(p => p.parameterName.Equals("EGIFT_CUSTSVC_TEMPLATE")) != null ?
                        orderCustomizations.FirstOrDefault(p => p.parameterName.Equals("EGIFT_CUSTSVC_TEMPLATE")).parameterValue : string.Empty : string.Empty;

                    // Validation has already swapped the brand name for the merchant code. The
                    // import endpoint path uses this value.
                    orderRequest.merchant_code = itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("Brand")) != null ?
                        itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("Brand")).parameterValue : string.Empty;
                    merchantCode = orderRequest.merchant_code;
                    
                    // Same optional, culture-sensitive MarketPrice parsing as the order builder.
                    if (itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("MarketPrice")) != null)
                    {
                        if (!(string.IsNullOrEmpty(itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("MarketPrice")).parameterValue)))
                        {
                            orderRequest.initial_balance = Convert.ToDecimal(itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("MarketPrice")).parameterValue);
                        }
                    }
                    // Each import field pulls a customization, falling back to an empty string
                    // when it is missing. The order-level template goes to thesaurus_code,
                    // TEMPCODE to email_template_code, and OrganizationCode to promo_code.
                    orderRequest.thesaurus_code = challenge;
                    orderRequest.email_template_code = template_code;
                    orderRequest.promo_code = orgCode;
                    // An import carries existing card details from the request: PrimaryId as
                    // egc_number, SecondaryId as barcode_suffix, and AccessCode as access_code.
                    orderRequest.egc_number = itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("PrimaryId")) != null ?
                        itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("PrimaryId")).parameterValue : string.Empty;
                    orderRequest.barcode_suffix = itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("SecondaryId")) != null ?
                        itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("SecondaryId")).parameterValue : string.Empty;
                    orderRequest.access_code = itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("AccessCode")) != null ?
                        itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("AccessCode")).parameterValue : string.Empty;
                    // Language names are mapped to locale codes before the request is built, and
                    // the mapped code is also the one used for the message lookup below.
                    orderRequest.language_code = GetLanguageCode(itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("EGIFTLANG")) != null ?
                        itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("EGIFTLANG")).parameterValue : string.Empty);
                    // Currency is fixed to USD for imports.
                    orderRequest.currency = "USD";
                    orderRequest.faceplate_code = itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("FACEPLATE")) != null ?
                        itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("FACEPLATE")).parameterValue : string.Empty;
                    // Only the exact lower-case string "true" from UseDummyValue replaces the
                    // access code with the fixed value.
                    if (dummyVal == "true")
                    {
                        orderRequest.access_code = "12128";
                    }
                    Entity.Message message = getMessageDetailsByMessageTypeID(messageTypeId, orderRequest.language_code);
                    if (!string.IsNullOrEmpty(message.MessageText))
                    {
                        orderRequest.challenge_description = message.MessageText;
                    }
                    else
                    {
                        orderRequest.challenge_description = "your email address";
                    }
                    
                    // As in the order builder, the recipient email is preferred over the purchaser
                    // email and used as both challenge and delivery target.
                    emailTemplateCode = itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("EMAILRCPNT")) != null ?
                          itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("EMAILRCPNT")).parameterValue : string.Empty;
                    if (string.IsNullOrEmpty(emailTemplateCode))
                    {
                        emailTemplateCode = itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("EMAILPRCHR")) != null ?
                      itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("EMAILPRCHR")).parameterValue : string.Empty;
                    }
                   
                    orderRequest.challenge = emailTemplateCode;
                    Entity.DeliveryInfo deliveryInfo = new Entity.DeliveryInfo();
                    deliveryInfo.delivered_by = "CASHSTAR";
                    deliveryInfo.method = "EMAIL";
                    deliveryInfo.scheduled = DateTime.UtcNow;
                    deliveryInfo.target = emailTemplateCode;
                    orderRequest.delivery = deliveryInfo;

                    Entity.MessageInfo messageData = new Entity.MessageInfo();
                    // The sender title (30 chars), recipient name (25 chars) and body come from
                    // the same sources as in the order builder.
                    messageData.from = orderCustomizations != null && orderCustomizations.Count > 0 ? orderCustomizations.FirstOrDefault(p => p.parameterName.Equals("CORR_HEADER_TITLE")) != null ?
                          orderCustomizations.FirstOrDefault(p => p.parameterName.Equals("CORR_HEADER_TITLE")).parameterValue.Truncate(30) : string.Empty : string.Empty;
                    messageData.to = itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("ShipToName")) != null ?
                           itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("ShipToName")).parameterValue.Truncate(25) : string.Empty;
                    messageData.body = shipToInfoObject != null ? shipToInfoObject.shipToInfoShiptoKey != null ? shipToInfoObject.shipToInfoShiptoKey.shippingText : string.Empty : string.Empty;
                    orderRequest.message = messageData;
                }
                retVal = XmlHelper.ObjectToXml<Entity.egc>(orderRequest);
            }
            catch
            {
                throw;
            }
            return retVal;
        }

        ///<summary>
        /// Method to Validate SubmitOrders request
        ///</summary>
        ///<param name="request">Object of SubmitOrdersSearchOptions</param>
        ///<param name="appData">Object of ApplicationData</param>
        ///<param name="isValid">Output parameter</param>
        ///<returns>Populated SubmitOrdersSearchResult object</returns>
        private SubmitOrdersSearchResult ValidateSubmitOrdersRequest(SubmitOrdersSearchOptions request, MarsFramework.Entities.ApplicationData appData, string methodIdentifier, out bool isValid)
        {
            // Errors accumulate in the helper. Only a null request or a missing entry list returns
            // early. Otherwise every check below runs, and all failures are appended before
            // returning.
            isValid = true;

            #region request validation
            if (request == null)
            {
                SubmitOrdersResponseHelper.AppendError(MarsFramework.ErrorFields.MISSING_REQUIRED_FIELD, null);
                isValid = false;
                return SubmitOrdersResponseHelper.Response;
            }
            if (request.orderEntryRequests == null || request.orderEntryRequests.Count == 0)
            {
                SubmitOrdersResponseHelper.AppendError(MarsFramework.ErrorFields.ORDER_REQUIRED, null);
                isValid = false;
                return SubmitOrdersResponseHelper.Response;
            }

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            // A one-based index, so the first failing entry is reported as OrderIndex "1".
            int iorderIdx = 1;
            foreach (Obvifen.MMS.Entities.Order.OrderEntry orderrequest in request.orderEntryRequests)
            {
                // An entry passes if it has either inventory or non-inventory items; it fails only
                // when both lists are null or empty.
                if (orderrequest.inventoryOrderItems == null || orderrequest.inventoryOrderItems.Count() == 0)
                {
                    if (orderrequest.nonInventoryOrderItems == null || orderrequest.nonInventoryOrderItems.Count() == 0)
                    {
                        // The same dictionary is reused, and OrderIndex is overwritten for each
                        // failing entry before AppendError is called.
                        parameters["OrderIndex"] = iorderIdx.ToString();
                        SubmitOrdersResponseHelper.AppendError(MarsFramework.ErrorFields.ORDER_LINEITEM_REQUIRED, parameters);
                        isValid = false;
                    }
                }
                ++iorderIdx;
            }
            string merchantCode = string.Empty;
            // The brand is checked only for the first item of the first entry.
            if (request.orderEntryRequests != null && request.orderEntryRequests[0].inventoryOrderItems != null)
            {
                Collection<Obvifen.MMS.Entities.Common.NameValueParameter> itemCustomizations = request.orderEntryRequests[0].inventoryOrderItems[0].itemCustomizations;
                if (itemCustomizations != null && itemCustomizations.Count > 0)
                {
                    // A missing or blank Brand, or one without a valid database row, is reported
                    // as UNKNOWN_BRAND. On success, the Brand customization value is overwritten
                    // with the merchant code, which both builders later send as merchant_code.
                    string brand = itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("Brand"))?.parameterValue;
                    if (string.IsNullOrEmpty(brand) || !(CheckIsBrandValid(brand, out merchantCode)))
                    {
                        // The BrandName parameter carries the submitted brand plus a suffix and
                        // fills the UNKNOWN_BRAND detail template.
                        SubmitOrdersResponseHelper.AppendError(MarsFramework.ErrorFields.UNKNOWN_BRAND, new Dictionary<string, string> { { "BrandName", brand + " in MARS" } });
                        isValid = false;
                    }
                    else
                    {
                        itemCustomizations.FirstOrDefault(p => p.parameterName.Equals("Brand")).parameterValue = merchantCode;
                    }
                }

            }
            #endregion
            // The import path accepts only the exact quantity string "1". For example, "01" or "2"
            // is reported as INVALID_REQUEST.
            if (methodIdentifier.ToUpper() == conMethodImportValue && request.orderEntryRequests[0].inventoryOrderItems[0].quantity != "1")
            {
                SubmitOrdersResponseHelper.AppendError(MarsFramework.ErrorFields.INVALID_REQUEST, null);
                isValid = false;
            }
            return SubmitOrdersResponseHelper.Response;
        }
        /// <summary>
        /// Returns the leading numeric segment of a pipe-delimited error string. For example,
        /// "42|Detail|Message" gives 42. A blank string or a non-numeric prefix gives 0.
        /// </summary>
        private long GetStatusCodeFromErrorMessage(string errorMessage)
        {
            long statusCode = 0;
            try
            {
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    string[] errorMessages = errorMessage.Split('|');

                    if (errorMessages.Length != 0)
                    {
                        long.TryParse(errorMessages[0], out statusCode);
                    }
                }
            }
            catch
            {
                throw;
            }
            return statusCode;
        }
        /// <summary>
        /// This method populates the status object based on the error message. This method will be used to populate any of the status objects returned by MMS3
        /// </summary>
        /// <param name="errorMessage">ErrorMessage of type string</param>
        /// <param name="parameters">Dictionary containing the parameters to be replaced in the detailed Message</param>
        /// <param name="populateDetailedMessage">Specified whether the DetailedMessage should also be populated</param>
        /// <returns>Status object populated with the appropriate values</returns>
        private Obvifen.MMS.Entities.Core.ServiceStatus PopulateStatus(string errorMessage, Dictionary<string, string> parameters, bool populateDetailedMessage)
        {
            int statusCode = 0;
            string newErrorMessage;
            Obvifen.MMS.Entities.Core.ServiceStatus response = null;
            try
            {
                // A new status is built on every call, so callers get an independent object they
                // may append to.
                response = new Obvifen.MMS.Entities.Core.ServiceStatus();
                response.DetailedMessage = new Collection<String>();

                string[] errorMessages = errorMessage.Split('|');

                if (errorMessages.Length != 0)
                {
                    // Non-numeric codes become 0. ProcessSubmitOrdersRequest treats a status code
                    // of 0 as "no error recorded".
                    response.StatusCode = int.TryParse(errorMessages[0], out statusCode) ? statusCode : 0;
                    // When false, DetailedMessage stays empty. GetMarsStatusFromCashStarResponse
                    // relies on this to add its own single detail line.
                    if (populateDetailedMessage)
                    {
                        newErrorMessage = errorMessages[1];
                        if (parameters != null)
                        {
                            foreach (var parameter in parameters)
                            {
                                // Keys are matched without braces, and braces are stripped after
                                // each pass. For example, a template "Error {ErrorCode}" with
                                // ErrorCode "42" becomes "Error {42}" and then "Error 42". Any
                                // bare occurrence of a key's name in the template is also
                                // replaced.
                                newErrorMessage = newErrorMessage.Replace(string.Format("{0}", parameter.Key), parameter.Value);
                                newErrorMessage = newErrorMessage.Replace("{", "");
                                newErrorMessage = newErrorMessage.Replace("}", "");
                            }

                        }
                        response.DetailedMessage.Add(newErrorMessage);
                    }
                    // The third segment is required. A string with fewer than three segments
                    // throws at this index.
                    response.StatusMessage = errorMessages[2];
                }
                return response;
            }
            catch
            {
                throw;
            }
        }

        private void getAuthenticationDetails(SubmitOrdersSearchOptions request, ref string userName, ref string password)
        {
            List<Entity.Brand> brandObject = null;
            Dictionary<string, object> filterParams = new Dictionary<string, object>();
            string brandKeyName = null;
            try
            {
                // Finds the first EGIFT_CUSTSVC_TEMPLATE value across all entries' order
                // customizations, matching the name case-insensitively. Entries without
                // customizations contribute nothing.
                brandKeyName = request.orderEntryRequests.AsEnumerable()
                                .SelectMany(re => re.orderCustomizations ?? new Collection<Obvifen.MMS.Entities.Common.NameValueParameter>())
                                .Where(res => res.parameterName.ToUpper() == "EGIFT_CUSTSVC_TEMPLATE")
                                .Select(res => res.parameterValue)
                                .FirstOrDefault();
                BrandAccessRepository = new CashStar.DataAccess.SqlStoredProcedureDataAccess<Entity.Brand>();

                // Credential rows are filtered under the CashStarAPI implementation name, unlike
                // the brand validation rows under CashStar. With no template value, the default
                // row is queried directly.
                if (brandKeyName != null)
                {
                    filterParams["Name"] = brandKeyName;
                    filterParams["ServiceImplementationName"] = "CashStarAPI";
                }
                else
                {
                    filterParams["Name"] ="CashStarAPIDefault";
                    filterParams["ServiceImplementationName"] = "CashStarAPI";
                }
                // ToList forces the repository query here, so the first row can be read below.
                brandObject = BrandAccessRepository.List(filterParams).ToList();

                if (brandObject.Count != 0)
                {
                    // The APIKey becomes the username. The SecurityToken is Base64-decoded and
                    // then AES-decrypted to give the password; a malformed Base64 token throws
                    // FormatException.
                    userName = (brandObject[0].APIKey != null) ? brandObject[0].APIKey : string.Empty;
                    password = (brandObject[0].SecurityToken != null) ? AESEncryptionDecryption.DecryptStringFromBytes_Aes(Convert.FromBase64String(brandObject[0].SecurityToken)) : string.Empty;
                }
                else
                {
                    // When the brand-specific lookup finds nothing, the default row is tried. If
                    // the default also returns nothing, both credentials keep their previous
                    // values.
                    filterParams["Name"] = "CashStarAPIDefault";
                    filterParams["ServiceImplementationName"] = "CashStarAPI";
                    brandObject = BrandAccessRepository.List(filterParams).ToList();
                    if (brandObject.Count != 0)
                    {
                        userName = (brandObject[0].APIKey != null) ? brandObject[0].APIKey : string.Empty;
                        password = (brandObject[0].SecurityToken != null) ? AESEncryptionDecryption.DecryptStringFromBytes_Aes(Convert.FromBase64String(brandObject[0].SecurityToken)) : string.Empty;
                    }
                }

            }
            catch
            {
                throw;
            }

        }

        private Entity.Message getMessageDetailsByMessageTypeID(int messageTypeId, string languageCode)
        {
            try
            {
                 
                // Starts empty, so with no matching row the caller sees a Message with no text and
                // uses its fixed fallback prompt.
                Entity.Message msgObj = new Entity.Message();
                Dictionary<string, object> filterParams = new Dictionary<string, object>();
                // Rows are filtered by message type and language code. The two builders pass
                // different language codes: the raw EGIFTLANG value in one and the mapped code in
                // the other.
                filterParams["MessageTypeId"] = messageTypeId;
                filterParams["languagecode"] = languageCode;

                MessageAccessRepository = new CashStar.DataAccess.SqlStoredProcedureDataAccess<Entity.Message>();
                List<Entity.Message> msg = MessageAccessRepository.List(filterParams).ToList();
                // Each row overwrites the previous one, so the last row returned wins when several
                // match.
                foreach (var resultSet in msg)
                {

                    msgObj.LanguageCode = resultSet.LanguageCode;
                    msgObj.MessageText = resultSet.MessageText;

                }
                return msgObj;

            }
            catch
            {
                throw;
            }

        }
        private bool CheckIsBrandValid(string brandName, out string merchantCode)
        {
            bool result = false;
            try
            {
                List<Entity.Brand> brandObject = null;
                Dictionary<string, object> filterParams = new Dictionary<string, object>();

                filterParams["Name"] = brandName;
                filterParams["ServiceImplementationName"] = "CashStar";

                BrandAccessRepository = new CashStar.DataAccess.SqlStoredProcedureDataAccess<Entity.Brand>();
                brandObject = BrandAccessRepository.List(filterParams).ToList();
                // A brand is valid only when its first row has a non-zero Id and a non-empty
                // MerchantCode. That MerchantCode is returned for the caller to write back into
                // the request.
                if (brandObject.Count != 0 && brandObject[0].Id != 0 && brandObject[0].MerchantCode.Length > 0)
                {
                    result = true;
                    merchantCode = brandObject[0].MerchantCode;
                }
                else
                {
                    // The out parameter is always assigned, empty on failure, so validation can
                    // pass it on safely.
                    merchantCode = string.Empty;
                }

                return result;
            }
            catch
            {
                throw;
            }
        }
        private Obvifen.MMS.Entities.Core.ServiceStatus GetMarsStatusFromCashStarResponse(string errorCode, string message)
        {
            Obvifen.MMS.Entities.Core.ServiceStatus serviceStatus = null;
            try
            {

                // Maps the provider's error_code string to a framework status. Each case builds
                // the status without a detail line and then adds the provider's message, or a
                // fixed fallback when that message is empty.
                switch (errorCode)
                {
                    
                    case ("4000"):
                        serviceStatus = this.PopulateStatus(ErrorFields.INVALID_REQUEST, null, false);
                        serviceStatus.DetailedMessage.Add(!string.IsNullOrEmpty(message)?message: "Bad Request.");
                        break;
                    case ("4001"):
                        serviceStatus = this.PopulateStatus(ErrorFields.ACCESS_DENIED, null, false);
                        serviceStatus.DetailedMessage.Add(!string.IsNullOrEmpty(message) ? message : "CashStar Authorization Failure.");
                        break;
                    
                    // These four codes all map to SUBSYTEM_EXCEPTION with the same fallback text.
                    case ("4004"):
                    case ("4005"):
                    case ("5000"):
                    case ("5002"):
                        serviceStatus = this.PopulateStatus(ErrorFields.SUBSYTEM_EXCEPTION, null, false);
                        serviceStatus.DetailedMessage.Add(!string.IsNullOrEmpty(message) ? message : "CashStar Exceptions.");
                        break;
                    case ("4003"):
                        serviceStatus = this.PopulateStatus(ErrorFields.UNKNOWN_BRAND, null, false);
                        serviceStatus.DetailedMessage.Add(!string.IsNullOrEmpty(message)?message: "Brand is not configured as a known brand in Cash Star.");
                        break;
                    case ("4009"):
                        serviceStatus = this.PopulateStatus(ErrorFields.PAYMENT_FUNDS_ERROR, null, false);
                        serviceStatus.DetailedMessage.Add(!string.IsNullOrEmpty(message) ? message : "CashStar Payment Error.");
                        break;
                    case ("5003"):
                        serviceStatus = this.PopulateStatus(ErrorFields.SERVICE_UNAVAILABLE, null, false);
                        serviceStatus.DetailedMessage.Add(!string.IsNullOrEmpty(message) ? message : "CashStar Exceptions.");
                        break;
                    case ("5008"):
                        serviceStatus = this.PopulateStatus(ErrorFields.INVALID_FACEVALUE, null, false);
                        serviceStatus.DetailedMessage.Add(!string.IsNullOrEmpty(message) ? message : "Temporary outage of card availability at Cash Star.");
                        break;
                    case ("5010"):
                        serviceStatus = this.PopulateStatus(ErrorFields.INVALID_BRAND, null, false);
                        serviceStatus.DetailedMessage.Add(!string.IsNullOrEmpty(message) ? message : "Brand configuration error in Cash Star.");
                        break;
                    default:
                        // Unmapped codes, including a null code, become UNKNOWN_ERROR. The
                        // provider message is added as it is, even when null or empty.
                        serviceStatus = this.PopulateStatus(ErrorFields.UNKNOWN_ERROR, null, false);
                        serviceStatus.DetailedMessage.Add(message);
                        break;
                }

                return serviceStatus;
            }
            catch (Exception)
            {
                throw;
            }

        }

        private string GetLanguageCode(string languageCode)
        {
            string languageCodeResult = string.Empty;
            try
            {
                // An empty code defaults to en-US. Otherwise non-alphanumeric characters are
                // stripped and known language names are matched in upper case. For example,
                // "Espa-nol" becomes "ESPANOL" and maps to es-MX. "Español" loses its "ñ", becomes
                // "ESPAOL", matches nothing, and is returned unchanged.
                if (languageCode.Length > 0)
                {
                     string languageName = System.Text.RegularExpressions.Regex.Replace(languageCode, @"[^0-9a-zA-Z]+", "");
                    switch (languageName.ToUpper().Trim())
                {

                    case ("ENGLISH"):
                    case ("INGLES"):
                    case ("ANGLAIS"):
                            languageCodeResult = "en-US";
                            break;
                    case ("SPANISH"):
                    case ("ESPANOL"):
                            languageCodeResult = "es-MX";
                            break;
                    case ("FRENCH"):
                    case ("FRANCAIS"):
                            languageCodeResult = "fr_fr";
                            break;
                    default:
                            // Unrecognised values are returned in their original form, not the
                            // stripped form, so locale codes passed in directly go through
                            // unchanged.
                            languageCodeResult = languageCode;
                            break;

                }
                }
                else
                {
                        languageCodeResult = "en-US";
                }

                return languageCodeResult;
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// A method to mask sensitive info like PAN, Security codes in MARS Traces.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private string maskSensitiveInfo(string message)
        {
            string secretsStr = "";
            XmlDocument doc;
            string sensitiveInfo = "";
            string[] sensitiveInfoFound = null;
            try
            {
                
                // SensitiveInfo is a semicolon-separated list of XPath expressions. Without the
                // setting, or for a blank message, the text is returned unmasked.
                if (ConfigurationManager.AppSettings["SensitiveInfo"] != null)
                {
                    secretsStr = ConfigurationManager.AppSettings["SensitiveInfo"];
                }

                if (!string.IsNullOrWhiteSpace(message) && !string.IsNullOrWhiteSpace(secretsStr))
                {
                    sensitiveInfoFound = secretsStr.Split(';');
                    if (sensitiveInfoFound != null && sensitiveInfoFound.Length > 0)
                    {

                        doc = new XmlDocument();
                        doc.LoadXml(message);
                        if (doc != null)
                        {
                            foreach (var item in sensitiveInfoFound)
                            {
                                // XmlNode.Value is null for element nodes, so the expressions must
                                // select text or attribute nodes to have any effect.
                                foreach (XmlNode node in doc.SelectNodes(item))
                                {
                                    if (node != null)
                                    {
                                        sensitiveInfo = node.Value;
                                    }
                                    else
                                    {
                                        sensitiveInfo = "";
                                    }
                                    if (!string.IsNullOrEmpty(sensitiveInfo))
                                    {
                                        // Every occurrence of the found value in the whole text is
                                        // replaced by the same number of asterisks, not just the
                                        // selected node. For example, a selected value "ABCD"
                                        // becomes "****" wherever it appears.
                                        message = message.Replace(sensitiveInfo, new string('*', sensitiveInfo.Length));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                
            }
            finally
            {
                doc = null;
                sensitiveInfoFound = null;
            }
            return message;
        }

        #endregion

        #region IDisposable Implementation
        /// <summary>
        /// The only state the dispose pattern tracks. Disposal sets this flag and releases nothing
        /// else.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Destructor.
        /// </summary>
        ~CashStarOrderService()
        {
            // The finalizer calls the shared Dispose path with false. It runs only if Dispose()
            // was never called.
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose, the finalizer is suppressed so the object is not queued
            // for finalization.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Executes the application defined tasks associated with freeing, releasing, or 
        /// resetting unmanaged resources. Protected implementation of Dispose pattern.
        /// This virtual method can be overridden and can be used as a finalize method.
        /// </summary>
        /// <param name="disposeManagedResources">true to release both managed and unmanaged resources; false to release
        /// only unmanaged resources</param>
        protected virtual void Dispose(bool disposeManagedResources)
        {
            // Repeated calls return at once, so Dispose may be called more than once.
            if (disposed) return;
            disposed = true;
        }
        #endregion
    }
}
