/*
 * Copies each HttpListener request into an HttpRequestMessage, sends it through an in-memory
 * HttpServer via HttpMessageInvoker, and writes the status, content type and body back. Main loops
 * on GetContext with no exit, so the using blocks dispose only if an exception escapes.
 */
using System;
using System.Configuration;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Web.Http;

namespace Service
{
    /// <summary>
    /// Serves the Web API of ServiceConfiguration on System.Net.HttpListener, at the URL given as the
    /// first argument or else by the Url setting, one request at a time.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var url = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Url"];
            // The SystemAudioDevices setting has to be present; without it Split is called on null
            // and throws before the listener starts.
            var systemAudioDevices = ConfigurationManager.AppSettings["SystemAudioDevices"].Split(';');
            using (var server = new HttpServer(ServiceConfiguration.Create(systemAudioDevices)))
            using (var invoker = new HttpMessageInvoker(server))
            using (var listener = new HttpListener())
            {
                // HttpListener accepts only prefixes that end with '/'; otherwise Add throws.
                listener.Prefixes.Add(url);
                listener.Start();
                Console.WriteLine("Listening on {0}", url);
                while (true)
                {
                    Serve(invoker, listener.GetContext());
                }
            }
        }

        private static void Serve(HttpMessageInvoker invoker, HttpListenerContext context)
        {
            var request = new HttpRequestMessage(new HttpMethod(context.Request.HttpMethod), context.Request.Url);
            if (context.Request.HasEntityBody)
            {
                // The request body is streamed from the listener's input. Content-Type is added
                // without validation, so an unusual client value does not throw.
                request.Content = new StreamContent(context.Request.InputStream);
                request.Content.Headers.TryAddWithoutValidation("Content-Type", context.Request.ContentType);
            }
            // Blocking on .Result holds the loop until the pipeline answers, so a slow request
            // delays the next one.
            using (var response = invoker.SendAsync(request, CancellationToken.None).Result)
            {
                context.Response.StatusCode = (int)response.StatusCode;
                if (response.Content != null)
                {
                    context.Response.ContentType = response.Content.Headers.ContentType.ToString();
                    var body = response.Content.ReadAsByteArrayAsync().Result;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                context.Response.Close();
            }
        }
    }
}
