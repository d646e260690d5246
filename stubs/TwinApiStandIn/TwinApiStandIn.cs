// Stand-in for the maker's twin APIs (servers that cannot be had here): a plain HTTP server on 127.0.0.1 that serves
// exactly the endpoints Valtabex.SettingsManager.TwinApi calls, as JSON built from the records it holds. Each section
// answers under its own path (SectionUrl) and only to requests that carry the key; nothing is pending or active
// unless a test puts it in the records.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Valtabex.SettingsManager.Enums;
using Valtabex.SettingsManager.Model.DigitalTwin;

namespace Stubs
{
    public sealed class TwinApiStandIn : IDisposable
    {
        const string keyHeader = "Ocp-Apim-Subscription-Key";

        readonly HttpListener listener = new HttpListener();

        // License
        public Dictionary<string, List<ActiveFeature>> ActiveFeatures { get; } = new Dictionary<string, List<ActiveFeature>>();
        public Dictionary<string, List<PendingFeature>> PendingFeatures { get; } = new Dictionary<string, List<PendingFeature>>();
        // MedicalScale
        public Dictionary<string, LegalData> LegalData { get; } = new Dictionary<string, LegalData>();
        public Dictionary<string, LegalAddress> Addresses { get; } = new Dictionary<string, LegalAddress>();
        // ProductionTester ("serial/order10" for the upgrades)
        public Dictionary<string, LookupResult> Products { get; } = new Dictionary<string, LookupResult>();
        public Dictionary<string, Certificate> Certificates { get; } = new Dictionary<string, Certificate>();
        public HashSet<string> Finalized { get; } = new HashSet<string>();
        public Dictionary<string, (ulong serial, uint itemno, DateTime proddate)> Upgrades { get; } = new Dictionary<string, (ulong, uint, DateTime)>();
        // Report: what was reported, as "kind/serial/value"
        public List<string> Reports { get; } = new List<string>();
        // PIMDevice, by item number
        public Dictionary<string, PIMDevice> Devices { get; } = new Dictionary<string, PIMDevice>();
        public HashSet<string> Released { get; } = new HashSet<string>();
        public List<PublicFeature> PublicFeatures { get; } = new List<PublicFeature>();

        public TwinApiStandIn(string key)
        {
            Key = key;
            for (int attempt = 0; ; attempt++)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                var port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                BaseUrl = $"http://127.0.0.1:{port}/";
                listener.Prefixes.Clear();
                listener.Prefixes.Add(BaseUrl);
                try { listener.Start(); break; }
                catch (HttpListenerException) when (attempt < 5) { }
            }
            Task.Run(Serve);
        }

        public string Key { get; set; }
        public string BaseUrl { get; }
        public string SectionUrl(TwinAPISection section) => BaseUrl + section.ToString().ToLowerInvariant() + "/";

        public void Dispose() => listener.Close();

        async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { continue; } // closed: the loop ends; else the next request is served
                try { Answer(context); }
                catch (Exception ex)
                {
                    // A request the listener has answered itself (411 to a POST without a body) or whose client has gone cannot be answered.
                    try { Reply(context, 500, ex.Message); }
                    catch (Exception) { }
                }
            }
        }

        void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            if (request.Headers[keyHeader] != Key)
            {
                Reply(context, 401, "Access denied: missing or wrong key");
                return;
            }

            var path = request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            var section = path[0].ToLowerInvariant();
            var route = path.Length > 1 ? path[1].ToLowerInvariant() : "";
            var arg = path.Length > 2 ? path[2] : null;
            var get = request.HttpMethod == "GET";

            lock (this)
            {
                switch (section + " " + route)
                {
                    case "license activefeatures" when get:
                        Json(context, new ActiveFeatures { features = Find(ActiveFeatures, arg) ?? new List<ActiveFeature>() });
                        return;
                    case "license pendingfeatures" when get:
                        Json(context, new PendingFeatures { features = Find(PendingFeatures, arg) ?? new List<PendingFeature>() });
                        return;
                    case "license featureactivated" when !get:
                        Activate(context, arg);
                        return;
                    case "medicalscale getlegaldata" when get:
                        Json(context, Find(LegalData, arg));
                        return;
                    case "medicalscale getaddress" when get:
                        Json(context, Find(Addresses, arg));
                        return;
                    case "productiontester lookup" when get:
                        Json(context, Find(Products, arg));
                        return;
                    case "productiontester provision" when get:
                        Json(context, Find(Certificates, arg));
                        return;
                    case "productiontester finalize" when get:
                        if (arg == null || !Products.ContainsKey(arg)) Reply(context, 400, "Unknown serial number");
                        else if (!Finalized.Add(arg)) Reply(context, 405, "Already finalized");
                        else Reply(context, 200, "Finalized");
                        return;
                    case "productiontester isvalidupgradebyorder" when get && path.Length > 3:
                        if (Upgrades.TryGetValue(arg + "/" + path[3], out var upgrade))
                            Json(context, new { serial = upgrade.serial, itemno = upgrade.itemno, proddate = upgrade.proddate });
                        else
                            Reply(context, 404, "No upgrade for this order");
                        return;
                    case "report component" when !get && path.Length > 3:
                    case "report wifi" when !get && path.Length > 3:
                    case "report test" when !get && path.Length > 3:
                        if (!Products.ContainsKey(arg))
                        {
                            Reply(context, 400, "Unknown serial number");
                            return;
                        }
                        Reports.Add(route + "/" + arg + "/" + path[3]);
                        Reply(context, 200, "OK");
                        return;
                    case "pimdevice " when get:
                        Json(context, Devices.Values.ToList());
                        return;
                    case "pimdevice released" when get:
                        Json(context, Devices.Where(d => Released.Contains(d.Key)).Select(d => d.Value).ToList());
                        return;
                    case "pimdevice publicfeatures" when get:
                        Json(context, PublicFeatures);
                        return;
                }

                if (section == "pimdevice" && get && path.Length == 2)
                {
                    Json(context, Find(Devices, path[1]));
                    return;
                }
            }

            Reply(context, 404, "No such endpoint");
        }

        void Activate(HttpListenerContext context, string serialNumber)
        {
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            var license = JsonConvert.DeserializeObject<FeatureLicense>(body);

            var pending = Find(PendingFeatures, serialNumber)?.FirstOrDefault(f => f.featureId == license?.featureId);
            if (pending == null)
            {
                Reply(context, 400, "No such pending feature");
                return;
            }

            PendingFeatures[serialNumber].Remove(pending);
            if (!ActiveFeatures.ContainsKey(serialNumber))
                ActiveFeatures[serialNumber] = new List<ActiveFeature>();
            ActiveFeatures[serialNumber].Add(new ActiveFeature
            {
                featureType = pending.featureType, featureId = pending.featureId, activationDate = DateTime.UtcNow,
                activatedBy = license.activatedBy, expirationDate = license.expirationDate
            });

            Json(context, new FeatureLicenses
            {
                licenses = ActiveFeatures[serialNumber].Select(f => new FeatureLicense
                    { featureId = f.featureId, activatedBy = f.activatedBy, expirationDate = f.expirationDate }).ToList()
            });
        }

        static T Find<T>(Dictionary<string, T> records, string key) where T : class
        {
            return key != null && records.TryGetValue(key, out var record) ? record : null;
        }

        static void Json(HttpListenerContext context, object record)
        {
            if (record == null)
                Reply(context, 404, "Not found");
            else
                Reply(context, 200, JsonConvert.SerializeObject(record), "application/json");
        }

        static void Reply(HttpListenerContext context, int status, string text, string contentType = "text/plain")
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType + "; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
