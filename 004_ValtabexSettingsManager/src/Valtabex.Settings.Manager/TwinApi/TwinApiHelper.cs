using Valtabex.SettingsManager.Enums;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;

namespace Valtabex.SettingsManager.TwinApi
{
    /// <summary>
    /// Base address and key of each twin API section. The twin APIs are servers of the maker: their addresses and keys
    /// are not in the code, the program supplies them from its configuration (SetSection) before the first call.
    /// </summary>
    public static class TwinApiHelper
    {
        const string keyHeader          = "Ocp-Apim-Subscription-Key";
        const string apiVersionHeader   = "api-version";

        static readonly Dictionary<TwinAPISection, Tuple<Uri, string>> sections = new Dictionary<TwinAPISection, Tuple<Uri, string>>();

        public static void SetSection(TwinAPISection section, string baseUrl, string key)
        {
            lock(sections)
            {
                sections[section] = Tuple.Create(new Uri(baseUrl.EndsWith("/") ? baseUrl : baseUrl + "/"), key);
            }
        }

        public static void AddHeadersAndSetBaseUrl(HttpClient httpClient, TwinAPISection section, double? apiVersion)
        {
            Tuple<Uri, string> address;

            lock(sections)
            {
                if(!sections.TryGetValue(section, out address))
                {
                    throw new TwinApiException("No address is configured for the twin API section " + section);
                }
            }

            httpClient.BaseAddress = address.Item1;

            if(!string.IsNullOrEmpty(address.Item2))
            {
                httpClient.DefaultRequestHeaders.Add(keyHeader, address.Item2);
            }

            if(apiVersion.HasValue)
            {
                httpClient.DefaultRequestHeaders.Add(apiVersionHeader, apiVersion.Value.ToString("0.0###", CultureInfo.InvariantCulture));
            }
        }
    }
}
