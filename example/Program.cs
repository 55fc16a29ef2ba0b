using System;
using System.Net.Http;
using System.Threading.Tasks;
using EPOSWebService;

namespace Example
{
public class Program
{
        /// <summary>
        /// Pushes one entity and prints the reply. EX: http://127.0.0.1:5080/api/ secret Customer '{"Name":"Ann"}' POST
        /// </summary>
        public static async Task<int> Main(string[] args)
        {
            try
            {
                Console.WriteLine(await ServiceCall.PushDataBilling(args[2], args[3], new HttpMethod(args[4]), args[1], args[0]));
                return 0;
            }
            catch (Exception objException)
            {
                Console.WriteLine(objException.Message);
                return 1;
            }
        }
}
}
