using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Workbench.Controllers
{
    /// <summary>
    /// The SIC user licence. What the registry (HKCU SOFTWARE\Valtabex\Service Information Console) holds:
    /// <list type="bullet">
    /// <item><c>License</c>: the licence the user registered in the licence dialog ("123-456-789-012").</item>
    /// <item><c>Access</c>: JSON <c>{"name", "answer": {"sic", "expireDate", "disabled"}}</c>: the registered user's name and
    /// the licence server's last accepted answer (a <see cref="SicAPIuser"/>). Without an answer there is no expiry date.</item>
    /// </list>
    /// Only the licence server grants access: <see cref="AuthenticateLocalUser"/> first takes away what the registry held,
    /// then stores the answer only when the server accepted the registered licence. A failed or refused call leaves no
    /// expiry date, so <c>WBMainWindowController.SetupApplicationProfile</c> keeps the user a ServiceAssistant.
    /// The server's address is the setting <c>SicAuthenticationUrl</c>; the request is
    /// <c>GET {SicAuthenticationUrl}/{licence}?name={name}</c>, the answer a <see cref="SicAPIuser"/>.
    /// </summary>
    public static class AuthenticationController
    {
        public const string ServerUrlSetting = "SicAuthenticationUrl";

        private static readonly TimeSpan RequestTimeout = TimeSpan.FromSeconds(15);

        /// <summary>The JSON kept in the registry value "Access".</summary>
        internal sealed class AccessRecord
        {
            [JsonProperty("name")]
            public string Name { get; set; }

            /// <summary>The server's last accepted answer; null when there is none.</summary>
            [JsonProperty("answer", NullValueHandling = NullValueHandling.Ignore)]
            public SicAPIuser Answer { get; set; }
        }

        /// <summary>
        /// Asks the licence server for the user registered in the registry and stores its answer there. Blocks until the
        /// server answered or the request timed out (the caller reads the registry right after). Never throws.
        /// </summary>
        /// <returns>true when the server accepted the registered licence (expired or not).</returns>
        public static bool AuthenticateLocalUser(HttpClient httpClient, IRegistryService registryService)
        {
            string license;
            string name;
            try
            {
                license = registryService.ReadLicenseData()?.Trim();
                name = ReadAccess(registryService)?.Name ?? string.Empty;

                // Whatever was stored before no longer counts: only this call's accepted answer may grant access.
                WriteAccess(registryService, new AccessRecord { Name = name });
            }
            catch (Exception ex)
            {
                GMLog.Error("Could not read the SIC registration from the registry", ex);
                return false;
            }

            if (string.IsNullOrEmpty(license))
            {
                GMLog.Warn("No SIC licence is registered");
                return false;
            }

            Uri requestUri = GetRequestUri(license, name);
            if (requestUri == null)
            {
                return false;
            }

            SicAPIuser answer;
            try
            {
                answer = Task.Run(() => RequestUserAsync(httpClient, requestUri)).GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                GMLog.Error($"The SIC licence server could not be asked ({requestUri.GetLeftPart(UriPartial.Authority)})", ex);
                return false;
            }

            if (answer == null)
            {
                return false;
            }

            if (!string.Equals(answer.License?.Trim(), license, StringComparison.OrdinalIgnoreCase))
            {
                GMLog.Warn($"The SIC licence server answered for another licence ({answer.License}); nothing is stored");
                return false;
            }

            if (answer.ExpireDate.Kind == DateTimeKind.Utc)
            {
                answer.ExpireDate = answer.ExpireDate.ToLocalTime();
            }

            try
            {
                WriteAccess(registryService, new AccessRecord { Name = name, Answer = answer });
            }
            catch (Exception ex)
            {
                GMLog.Error("Could not store the SIC licence server's answer in the registry", ex);
                return false;
            }

            if (answer.Disabled)
            {
                GMLog.Warn($"The SIC licence {license} is disabled");
                return false;
            }

            GMLog.Info($"SIC licence {license} valid until {answer.ExpireDate:yyyy-MM-dd}");
            return true;
        }

        /// <summary>
        /// The registered user: name and licence as registered, the expiry date from the server's last accepted answer
        /// (DateTime.MinValue when there is none, when it was for another licence or when the licence is disabled).
        /// Null when the registry holds nothing.
        /// </summary>
        public static UserAuthenticationData GetUserRegistryData(IRegistryService registryService)
        {
            string license;
            string accessData;
            try
            {
                license = registryService.ReadLicenseData();
                accessData = registryService.ReadAccessData();
            }
            catch (Exception ex)
            {
                GMLog.Error("Could not read the SIC registration from the registry", ex);
                return null;
            }

            if (license == null && accessData == null)
            {
                return null;
            }

            license = license?.Trim() ?? string.Empty;
            AccessRecord access = ParseAccess(accessData);
            SicAPIuser answer = access?.Answer;

            bool granted = answer != null
                && !answer.Disabled
                && license.Length > 0
                && string.Equals(answer.License?.Trim(), license, StringComparison.OrdinalIgnoreCase);

            return new UserAuthenticationData
            {
                Name = access?.Name ?? string.Empty,
                License = license,
                ExpiryDate = granted ? answer.ExpireDate : DateTime.MinValue,
            };
        }

        /// <summary>
        /// Registers a user and licence (the licence dialog). The registration itself grants nothing: the expiry date
        /// comes only from the licence server (<see cref="AuthenticateLocalUser"/>).
        /// </summary>
        public static void RegisterLocalUser(IRegistryService registryService, string name, string license)
        {
            registryService.WriteLicenseData(license?.Trim() ?? string.Empty);
            WriteAccess(registryService, new AccessRecord { Name = name?.Trim() ?? string.Empty });
        }

        private static async Task<SicAPIuser> RequestUserAsync(HttpClient httpClient, Uri requestUri)
        {
            using (var cancellation = new CancellationTokenSource(RequestTimeout))
            using (var request = new HttpRequestMessage(HttpMethod.Get, requestUri))
            using (HttpResponseMessage response = await httpClient.SendAsync(request, cancellation.Token).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    GMLog.Warn($"The SIC licence server refused the licence: {(int)response.StatusCode} {response.ReasonPhrase}");
                    return null;
                }

                string body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                SicAPIuser user = JsonConvert.DeserializeObject<SicAPIuser>(body);
                if (user == null || string.IsNullOrWhiteSpace(user.License) || user.ExpireDate == default(DateTime))
                {
                    GMLog.Warn("The SIC licence server's answer holds no licence or expiry date");
                    return null;
                }

                return user;
            }
        }

        private static Uri GetRequestUri(string license, string name)
        {
            string baseUrl = Properties.Settings.Default.SicAuthenticationUrl;
            if (string.IsNullOrWhiteSpace(baseUrl))
            {
                GMLog.Warn($"No SIC licence server is configured (setting {ServerUrlSetting})");
                return null;
            }

            if (!Uri.TryCreate(baseUrl.Trim().TrimEnd('/') + "/", UriKind.Absolute, out Uri baseUri))
            {
                GMLog.Warn($"The setting {ServerUrlSetting} is no valid address: {baseUrl}");
                return null;
            }

            string relative = Uri.EscapeDataString(license);
            if (!string.IsNullOrWhiteSpace(name))
            {
                relative += "?name=" + Uri.EscapeDataString(name.Trim());
            }

            return new Uri(baseUri, relative);
        }

        private static AccessRecord ReadAccess(IRegistryService registryService)
        {
            return ParseAccess(registryService.ReadAccessData());
        }

        private static AccessRecord ParseAccess(string accessData)
        {
            if (string.IsNullOrWhiteSpace(accessData))
            {
                return null;
            }

            try
            {
                return JsonConvert.DeserializeObject<AccessRecord>(accessData);
            }
            catch (JsonException)
            {
                // Not written by this program: it holds no accepted answer.
                return null;
            }
        }

        private static void WriteAccess(IRegistryService registryService, AccessRecord record)
        {
            registryService.WriteAccessData(JsonConvert.SerializeObject(record));
        }
    }
}
