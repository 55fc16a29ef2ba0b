using System;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace EPOSWebService.Tests
{
/// <summary>
/// Pushes through ServiceCall to the billing stand-in on a loopback port.
/// </summary>
public class ServiceCallTests
{
        private const string strBase = "http://127.0.0.1:5081/";

        static ServiceCallTests()
        {
            // Listen is not awaited: it starts listening before returning, so the loop keeps
            // serving every test.
            BillingServer.Program.Listen(strBase, "secret");
        }

        [Fact]
        public async Task PushReturnsReply()
        {
            Assert.Equal("POST /api/Customer {\"Name\":\"Ann\"}", await ServiceCall.PushDataBilling("Customer", "{\"Name\":\"Ann\"}", HttpMethod.Post, "secret", strBase + "api/"));
            Assert.Equal("PUT /api/Customer ", await ServiceCall.PushDataBilling("Customer", " ", HttpMethod.Put, "secret", strBase + "api/"));
        }

        [Fact]
        public async Task PushFailsOnBadKey()
        {
            Exception objException = await Assert.ThrowsAsync<Exception>(() => ServiceCall.PushDataBilling("Customer", "{}", HttpMethod.Post, "wrong", strBase));
            Assert.Equal("Invalid API key", objException.Message);
            await Assert.ThrowsAsync<FormatException>(() => ServiceCall.PushDataBilling("Customer", "{}", HttpMethod.Post, "se\ncret", strBase));
        }
}
}
