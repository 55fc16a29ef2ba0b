// A stand-in for the billing service, not the real one: it checks the API key and echoes each request.
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace BillingServer
{
public class Program
{
        /// <summary>
        /// Runs until stopped. EX: http://127.0.0.1:5080/ secret
        /// </summary>
        public static Task Main(string[] args)
        {
            return Listen(args[0], args[1]);
        }
        /// <summary>
        /// Starts listening on p_Prefix before it returns; a request without "Bearer p_ApiKey" gets 401,
        /// any other gets 200 and "method path body".
        /// </summary>
        public static async Task Listen(string p_Prefix, string p_ApiKey)
        {
            HttpListener objListener = new HttpListener();
            objListener.Prefixes.Add(p_Prefix);
            objListener.Start();
            while (true)
            {
                HttpListenerContext objContext = await objListener.GetContextAsync();
                HttpListenerRequest objRequest = objContext.Request;
                string strResult;
                if (objRequest.Headers["Authorization"] != "Bearer " + p_ApiKey)
                {
                    objContext.Response.StatusCode = 401;
                    strResult = "Invalid API key";
                }
                else
                {
                    strResult = objRequest.HttpMethod + " " + objRequest.Url.AbsolutePath + " " + new StreamReader(objRequest.InputStream).ReadToEnd();
                }
                objContext.Response.Close(Encoding.UTF8.GetBytes(strResult), false);
            }
        }
}
}
