/*
 * Builds a SubmitOrdersSearchResult and fills its status from pipe-delimited error strings. The
 * constructor calls Initialize with null. Initialize always creates a fresh result and status, and
 * copies timestamp and version only when a request is given. AppendError parses
 * "code|detail|summary", substitutes tokens from the dictionary, and overwrites the status with
 * the result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Obvifen.MMS.Entities.Core;
using Obvifen.MMS.Entities.Order;

namespace CashStar.Utilities
{
    public class SubmitOrdersResponseHelper : IErrorHandler
    {
        public SubmitOrdersSearchResult Response { get; set; }

        public SubmitOrdersResponseHelper() { this.Initialize(null); }

        /// <param name="request"></param>
        public void Initialize(SubmitOrdersSearchOptions request)
        {
            this.Response = new SubmitOrdersSearchResult();
            this.Response.status = new ServiceStatus();

            if (request != null)
            {
                this.Response.ack = "";
                this.Response.timestamp = request.timestamp;
                this.Response.version = request.version;
            }
        }
        

        /// <param name="errorMessage"></param>
        /// <param name="parameters"></param>
        public void AppendError(string errorMessage, Dictionary<string, string> parameters)
        {
            int errStatusCode = 0;
            string message = String.Empty;

            if (this.Response.status == null)
                this.Response.status = new ServiceStatus();

            string[] pipedErrMsg = errorMessage.Split('|');
            // Split on a non-null string yields at least one element, so this branch always runs.
            if (pipedErrMsg.Length > 0)
            {
                // For example, "404|Order {id} missing|Not found" gives code 404. A first part
                // that is not an integer gives 0.
                this.Response.status.StatusCode = (Int32.TryParse(pipedErrMsg[0], out errStatusCode)) ? errStatusCode : 0;

                // A string with no pipe, such as "Failure", is used whole as the message.
                message = (pipedErrMsg.Length > 1) ? pipedErrMsg[1] : errorMessage;

                // replace the tokens
                if (parameters != null)
                foreach (KeyValuePair<string, string> param in parameters)
                {
                    // The key itself is replaced, not "{key}". With id=7, "Order {id} missing"
                    // becomes "Order {7} missing", and the brace removal below turns it into
                    // "Order 7 missing".
                    message = message.Replace(string.Format("{0}", param.Key), param.Value);
                    message = message.Replace("{", "");
                    message = message.Replace("}", "");
                }

                // Replaces any earlier list, so only the latest error's detail is kept.
                this.Response.status.DetailedMessage = new Collection<string>();
                this.Response.status.DetailedMessage.Add(message);
                // With no third part, the summary falls back to the detail message.
                this.Response.status.StatusMessage = (pipedErrMsg.Length > 2) ? pipedErrMsg[2] : message;
            }
        }
    }
}
