using System;
using System.Net.Http;
using System.Text;
using System.Web.Http;
using Service;

namespace Tests
{
    /// <summary>
    /// A client of the service's own configuration, served in memory.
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
    }
}
