// Stand-in for the SIC licence / user authentication server (a server outside the program that cannot be had here):
// a plain HTTP server on 127.0.0.1 that answers the Workbench's AuthenticationController, which asks
// GET {SicAuthenticationUrl}/{licence}?name={name} and grants rights only for a 2xx answer holding a SicAPIuser
// {"sic", "expireDate", "disabled"}. This replacement ALWAYS refuses (403, no SicAPIuser), whatever licence, name,
// path or method is asked: nothing run here can pass the licence check.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Stubs
{
    public sealed class LicenceServerStandIn : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        /// <summary>Listens on 127.0.0.1 at the given port, or at a free one when it is 0.</summary>
        public LicenceServerStandIn(int port = 0)
        {
            for (int attempt = 0; ; attempt++)
            {
                int chosen = port;
                if (chosen == 0)
                {
                    var probe = new TcpListener(IPAddress.Loopback, 0);
                    probe.Start();
                    chosen = ((IPEndPoint)probe.LocalEndpoint).Port;
                    probe.Stop();
                }

                BaseUrl = $"http://127.0.0.1:{chosen}/";
                listener.Prefixes.Clear();
                listener.Prefixes.Add(BaseUrl);
                try { listener.Start(); break; }
                catch (HttpListenerException) when (port == 0 && attempt < 5) { }
            }

            Task.Run(Serve);
        }

        /// <summary>What the setting SicAuthenticationUrl is set to.</summary>
        public string BaseUrl { get; }

        public void Dispose() => listener.Close();

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { continue; } // closed: the loop ends; else the next request is served

                var body = Encoding.UTF8.GetBytes("{\"error\":\"licence refused\"}");
                // A request the listener has answered itself (411 to a POST without a body) or whose client has gone throws here.
                try
                {
                    context.Response.StatusCode = (int)HttpStatusCode.Forbidden;
                    context.Response.ContentType = "application/json";
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                catch (Exception) { }
                try { context.Response.Close(); }
                catch (Exception) { }
            }
        }
    }
}
