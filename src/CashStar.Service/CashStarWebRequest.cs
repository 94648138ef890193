/*
 * Posts an XML body over HTTPS with a client certificate from the local machine store and HTTP
 * Basic credentials, and returns the response body as a string. SendRequest reads the timeout and
 * certificate subject name from app settings and uses the first matching certificate. It calls
 * SetBasicAuthHeader to add the Authorization header, then writes the UTF-8 body and reads the
 * reply. An HTTP error that carries a response body is returned like a success, so callers must
 * inspect the returned text.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace CashStar.Service
{
    public class CashStarWebRequest : IWebRequest
    {
        /// <summary>
        /// Sends the request to the fulfillment endpoints.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="requestBody"></param>
        /// <returns></returns>
        public string SendRequest(string url, string requestBody, string authUserName, string authPassword)
        {
            HttpWebRequest req = null;
            Stream reqStream = null;
            string responseStr = string.Empty;
            HttpWebResponse webResponse = null;
            StreamReader responseStreamReader = null;
            try
            {
                // Milliseconds, the unit HttpWebRequest.Timeout expects.
                int cashStarTimeOut = 30000;
                Uri cashstarUri = new Uri(url);

                // Timeout 30 seconds if not defined in config file.
                if (System.Configuration.ConfigurationManager.AppSettings["CashStarTimeOut"] != null)
                {
                    // A present but non-numeric setting makes Convert.ToInt32 throw a
                    // FormatException, which the general catch rethrows.
                    cashStarTimeOut = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["CashStarTimeOut"]);
                }

                string certificateSubjectName = System.Configuration.ConfigurationManager.AppSettings["CertSubjectName"];

                X509Store store = new X509Store(StoreLocation.LocalMachine);
                store.Open(OpenFlags.ReadOnly);

                // The final true keeps only certificates that pass validation, so an expired or
                // untrusted certificate counts as not found.
                X509Certificate2Collection certs = store.Certificates.Find(X509FindType.FindBySubjectName, certificateSubjectName, true);

                if (certs == null || certs.Count == 0)
                {
                    // Fails before any network traffic.
                    throw new Exception(string.Format("Certificate '{0}' not found.", certificateSubjectName));
                }

                // When several certificates match, whichever comes first in the collection is
                // used.
                X509Certificate2 cert = certs[0];

                // Set up request.
                req = (HttpWebRequest)WebRequest.Create(cashstarUri);
                req.ClientCertificates.Add(cert);

                // Setting the header directly sends the credentials on the first request instead
                // of waiting for a server challenge.
                SetBasicAuthHeader(req, authUserName, authPassword);

                // Encode the data to be posted.
                byte[] data = new System.Text.UTF8Encoding().GetBytes(requestBody);

                // Specify connection settings.
                req.Timeout = cashStarTimeOut;
                req.Method = "POST";
                req.ContentType = "application/xml;charset=\"utf-8\"";
                req.Accept = "application/xml";

                // Write request data.
                reqStream = req.GetRequestStream();
                reqStream.Write(data, 0, data.Length);

                // Read response
                webResponse = (HttpWebResponse)req.GetResponse();
                responseStreamReader = new StreamReader(webResponse.GetResponseStream());
                responseStr = responseStreamReader.ReadToEnd();
            }
            catch (WebException we)
            {
                // A response here means the server answered, for example with a 4xx or 5xx status,
                // and its body is returned as the result. Timeouts, DNS or TLS failures carry no
                // response and are rethrown.
                if (we.Response != null)
                {
                    using (HttpWebResponse errorResponse = (HttpWebResponse)we.Response)
                    {
                        using (StreamReader streamReader = new StreamReader(errorResponse.GetResponseStream()))
                        {
                            responseStr = streamReader.ReadToEnd();
                        }
                    }
                }
                else 
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Each resource is closed only if it was opened, so a failure at an earlier step
                // leaves the later ones null.
                if (reqStream != null) reqStream.Close();
                if (responseStreamReader != null) responseStreamReader.Close();
                if (webResponse != null) webResponse.Close();
            }
            // Holds the success body or the error body, or an empty string if the reply was empty.
            return responseStr;
        }


        /// <summary>
        /// Set the HTTP Basic Authentication Header.
        /// </summary>
        /// <param name="request"></param>
        /// <param name="userName"></param>
        /// <param name="userPassword"></param>
        public void SetBasicAuthHeader(WebRequest request, string userName, string userPassword)
        {
            // For example, user "abc" and password "xyz" give "abc:xyz", which encodes to
            // "YWJjOnh5eg==". Encoding.Default uses the system code page, so non-ASCII characters
            // depend on the machine.
            string authInfo = userName + ":" + userPassword;
            authInfo = Convert.ToBase64String(Encoding.Default.GetBytes(authInfo));
            request.Headers["Authorization"] = "Basic " + authInfo;
        }
    }
}
