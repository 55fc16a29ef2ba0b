using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace EPOSWebService
{
public class ServiceCall
{
        /// <summary>
        /// Call to PUSH Data 
        /// </summary>
        /// <param name="p_EntityName">Name of the Entity  EX: Customer</param>
        /// <param name="p_EntityJson">Data To Push</param>
        /// <param name="p_HttpMethod">EX: PUT, POST</param>
        /// <returns>Returns Success message</returns>
        public async static Task<string> PushDataBilling(string p_EntityName, string p_EntityJson, HttpMethod p_HttpMethod,string ApiKey,string serverUrlBase)
        {
            try
            {
                // Add bearer authentication with the API key
                Dictionary<string, string> objCustomHeaders = new Dictionary<string, string>();
                // The key goes into the request headers of this one call only, never into shared
                // client defaults.
                objCustomHeaders.Add("Authorization", "Bearer " + ApiKey);
                string strResult = await PushData(p_EntityName, p_EntityJson, p_HttpMethod, serverUrlBase, objCustomHeaders);
                return strResult;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// p_EntityName is a relative path resolved against p_ServiceURL; with no trailing slash on
        /// the base, its last segment is replaced.
        /// </summary>
        private static async Task<string> PushData(string p_EntityName, string p_EntityJson, HttpMethod p_HttpMethod, string p_ServiceURL, Dictionary<string, string> p_Headers = null)
        {
            try
            {
                // Create new HTTP client 
                HttpClient objClient = new HttpClient();
                // Ten minutes allows slow billing calls to finish; when it runs out the call fails
                // with a timeout instead of hanging.
                objClient.Timeout = TimeSpan.FromMinutes(10);
                // This sets the process-wide protocol for ServicePointManager, so it affects every
                // connection in the process that uses it, not just this client.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                // Set base URL 
                objClient.BaseAddress = new Uri(p_ServiceURL);
                // Set client request header 
                objClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));//application/json
                //Create Http request message
                var requestMessage = new HttpRequestMessage(p_HttpMethod, p_EntityName);
                // Set custom Header, if supplied
                if (p_Headers != null)
                {
                    foreach (KeyValuePair<string, string> kvp in p_Headers)
                    {
                        // Headers.Add validates the name and value and throws on malformed input,
                        // so a key containing line breaks fails here before anything is sent.
                        requestMessage.Headers.Add(kvp.Key, kvp.Value);
                    }
                }
                // Set entity JSON as Http content
                if (string.IsNullOrWhiteSpace(p_EntityJson))
                { requestMessage.Content = new StringContent(string.Empty); }
                else
                { requestMessage.Content = new StringContent(p_EntityJson, Encoding.UTF8, "application/json"); }
                // Send request 
                var response = objClient.Send(requestMessage);
                // Read response & return response as string 
                string strResult = await response.Content.ReadAsStringAsync();
                if (response.IsSuccessStatusCode)
                {

                  
                    return strResult;

                }
                else
                {
                    // Any non-success status becomes a plain Exception whose message is the
                    // service's reply body, so callers can show or log the reason the service
                    // gave.
                    throw new Exception(strResult);

                }

            }
            catch
            {
                throw;
            }
        }

}
}
