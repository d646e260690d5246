/*
 * Reports production events to the twin API's Report section: a consumed component, a Wi-Fi MAC
 * address, and a passed test. Each method sends a POST with no body whose path carries the serial
 * number and the reported value. It reads the response text and maps the status to a
 * TwinApiResult. OK is a success; BadRequest and MethodNotAllowed are failures returned as values.
 * Any other status throws TwinApiException from the call itself.
 */
using Valtabex.SettingsManager.Enums;
using Valtabex.SettingsManager.Model.DigitalTwin;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace Valtabex.SettingsManager.TwinApi
{
    public class ReportApi
    {
        const TwinAPISection section = TwinAPISection.Report;

        const string component      = "component/";
        const string wifi           = "wifi/";
        const string test           = "test/";
        
        public Task<TwinApiResult> ComponentConsumption(long serialNumber, string componentSerialNumber, double? apiVersion = null)
        {
            var tcs = new TaskCompletionSource<TwinApiResult>();

            using(var httpClient = new HttpClient())
            {
                // Pads the component serial to ten characters, e.g. 42 becomes 0000000042; longer
                // values pass through unchanged.
                var scSerialNumber = componentSerialNumber.PadLeft(10, '0');

                TwinApiHelper.AddHeadersAndSetBaseUrl(httpClient, section, apiVersion);

                // All data travels in the path, so no content is posted: serial 1001 and component
                // 42 give component/1001/0000000042.
                var response = httpClient.PostAsync(component + serialNumber + "/" + scSerialNumber, null);

                // The body is read for every status and stored as the result message, so on
                // success it carries the server's reply text, not an error.
                var errorMessage = response.Result.Content.ReadAsStringAsync();

                switch(response.Result.StatusCode)
                {
                    case HttpStatusCode.OK:
                        tcs.SetResult(new TwinApiResult(true, response.Result.StatusCode, errorMessage.Result));
                        break;

                    case HttpStatusCode.BadRequest:
                    case HttpStatusCode.MethodNotAllowed:
                        tcs.SetResult(new TwinApiResult(false, response.Result.StatusCode, errorMessage.Result));
                        break;

                    default:
                        // Throwing here leaves the task uncompleted and skips the return; the
                        // using block still disposes the client.
                        throw new TwinApiException("Unexpected result from M3");
                }
            }

            return tcs.Task;
        }

        /// <summary>
        /// Both a success and an expected refusal come back as completed results, so callers must
        /// check the success flag passed to TwinApiResult.
        /// </summary>
        public Task<TwinApiResult> ReportMacAddress(long serialNumber, string macAddress, double? apiVersion = null)
        {
            var tcs = new TaskCompletionSource<TwinApiResult>();

            using(var httpClient = new HttpClient())
            {
               TwinApiHelper.AddHeadersAndSetBaseUrl(httpClient, section, apiVersion);

                // Unlike in ComponentConsumption, the MAC address is appended without padding.
                var response = httpClient.PostAsync(wifi + serialNumber + "/" + macAddress, null);

                var errorMessage = response.Result.Content.ReadAsStringAsync();

                switch(response.Result.StatusCode)
                {
                    case HttpStatusCode.OK:
                        tcs.SetResult(new TwinApiResult(true, response.Result.StatusCode, errorMessage.Result));
                        break;

                    case HttpStatusCode.BadRequest:
                    case HttpStatusCode.MethodNotAllowed:
                        tcs.SetResult(new TwinApiResult(false, response.Result.StatusCode, errorMessage.Result));
                        break;

                    default:
                        throw new TwinApiException("Unexpected result from M3");
                }
            }

            return tcs.Task;
        }

        public Task<TwinApiResult> ReportTestSuccess(long serialNumber, string testClient, double? apiVersion = null)
        {
            var tcs = new TaskCompletionSource<TwinApiResult>();

            using(var httpClient = new HttpClient())
            {
                TwinApiHelper.AddHeadersAndSetBaseUrl(httpClient, section, apiVersion);

                // The test client name becomes the last path segment as given, e.g.
                // test/1001/<testClient>.
                var response = httpClient.PostAsync(test + serialNumber + "/" + testClient, null);

                var errorMessage = response.Result.Content.ReadAsStringAsync();

                switch(response.Result.StatusCode)
                {
                    case HttpStatusCode.OK:
                        tcs.SetResult(new TwinApiResult(true, response.Result.StatusCode, errorMessage.Result));
                        break;

                    case HttpStatusCode.BadRequest:
                    case HttpStatusCode.MethodNotAllowed:
                        tcs.SetResult(new TwinApiResult(false, response.Result.StatusCode, errorMessage.Result));
                        break;

                    default:
                        throw new TwinApiException("Unexpected result from M3");
                }
            }

            return tcs.Task;
        }
    }
}
