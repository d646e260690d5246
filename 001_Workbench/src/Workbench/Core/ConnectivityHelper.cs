using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Workbench.Core
{
    /// <summary>
    /// Tells whether the internet can be reached: an HTTP request to the address of the setting ConnectivityCheckUrl
    /// that gets any answer within the time-out. Without that setting the check fails (the program behaves as offline).
    /// </summary>
    public static class ConnectivityHelper
    {
        private static readonly HttpClient _httpClient = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

        public static async Task<bool> CheckForInternetConnectionAsync(int timeoutMs)
        {
            var address = Properties.Settings.Default.ConnectivityCheckUrl;
            if (string.IsNullOrWhiteSpace(address) || !Uri.TryCreate(address, UriKind.Absolute, out var uri))
            {
                GMLog.Warn("No valid address is set for the internet connection check (setting ConnectivityCheckUrl).");
                return false;
            }

            using (var cancellation = new CancellationTokenSource(timeoutMs))
            using (var request = new HttpRequestMessage(HttpMethod.Head, uri))
            {
                try
                {
                    // Any HTTP answer, whatever its status, shows that the address was reached.
                    using (await _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellation.Token).ConfigureAwait(false))
                    {
                        return true;
                    }
                }
                catch (Exception e) when (e is HttpRequestException || e is OperationCanceledException)
                {
                    GMLog.Info($"No internet connection ({uri.Host}): {e.Message}");
                    return false;
                }
            }
        }
    }
}
