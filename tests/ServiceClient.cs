using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web.Http;
using Newtonsoft.Json.Linq;
using Service;
using Xunit;

// Mono's type loader has crashed the test host when the test classes ran at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A client of the service's own configuration, served in memory, with the system devices
    /// Speakers and Headphones.
    /// </summary>
    public static class ServiceClient
    {
        public static HttpClient Create()
        {
            var server = new HttpServer(ServiceConfiguration.Create(new[] { "Speakers", "Headphones" }));
            return new HttpClient(server) { BaseAddress = new Uri("http://localhost/api/") };
        }

        public static StringContent Json(string body)
        {
            return new StringContent(body, Encoding.UTF8, "application/json");
        }

        /// <summary>
        /// Sends the request, asserts a 200 and returns the JSON it answers.
        /// </summary>
        public static async Task<JToken> Ok(this HttpClient client, string method, string uri, string body = "")
        {
            var response = await client.SendAsync(new HttpRequestMessage(new HttpMethod(method), uri) { Content = Json(body) });
            var text = await response.Content.ReadAsStringAsync();
            Assert.True(response.StatusCode == HttpStatusCode.OK, text);
            return JToken.Parse(text);
        }

        /// <summary>
        /// Sends the request, asserts a 500 and returns the text it answers, if any.
        /// </summary>
        public static async Task<string> Fails(this HttpClient client, string method, string uri, string body = "")
        {
            var response = await client.SendAsync(new HttpRequestMessage(new HttpMethod(method), uri) { Content = Json(body) });
            Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
            return response.Content == null ? null : await response.Content.ReadAsStringAsync();
        }
    }
}
