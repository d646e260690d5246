/*
 * Fetches a device's active and pending feature licences, and activates a new one, through the
 * twin API's License section. Each method makes one HTTP call. It builds a fresh HttpClient, lets
 * TwinApiHelper configure it for the section and the optional apiVersion, and appends the serial
 * number to a relative path. It then blocks on the response and returns a task that has already
 * completed. A success status gives the parsed JSON; any other status gives a faulted task. Calls
 * share no state beyond the constants.
 */
using Valtabex.SettingsManager.Enums;
using Valtabex.SettingsManager.Model.DigitalTwin;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Valtabex.SettingsManager.TwinApi
{
    public class LicenseApi
    {
        const TwinAPISection section = TwinAPISection.License;

        /// <summary>
        /// Each path ends with a slash so the serial number becomes the final segment: serial 1234
        /// gives activeFeatures/1234.
        /// </summary>
        const string activeLicences         = "activeFeatures/";
        const string pendingLicenses        = "pendingfeatures/";
        const string licenseActivated       = "featureactivated/";

        /// <summary>
        /// The returned task has already finished when this method returns, because the request is
        /// waited on through Result.
        /// </summary>
        public Task<ActiveFeatures> GetActiveFeatures(ulong serialNumber, double? apiVersion = null)
        {
            var tcs = new TaskCompletionSource<ActiveFeatures>();

            using(var httpClient = new HttpClient())
            {
                // Must run before the request: the paths are relative, and HttpClient rejects a
                // relative URI unless a base address has been set.
                TwinApiHelper.AddHeadersAndSetBaseUrl(httpClient, section, apiVersion);

                var response = httpClient.GetAsync(activeLicences + serialNumber);

                // A non-success status faults the task with a TwinApiException that names the
                // status; the response body is not read in that case.
                if(response.Result.IsSuccessStatusCode == true)
                {
                    try 
                    { 
                        // A body that does not fit ActiveFeatures makes Newtonsoft throw. The
                        // catch turns that into a faulted task rather than an exception thrown
                        // from this call.
                        var activeLicences = JsonConvert.DeserializeObject<ActiveFeatures>(response.Result.Content.ReadAsStringAsync().Result);

                        tcs.SetResult(activeLicences);
                    }
                    catch(Exception ex)
                    {
                        tcs.TrySetException(ex);
                    }
                }
                else
                {
                    tcs.TrySetException(new TwinApiException("Unsuccessful status code: " + response.Result.StatusCode));
                }
            }

            return tcs.Task;
        }

        public Task<PendingFeatures> GetPendingFeatures(ulong serialNumber, double? apiVersion = null)
        {
            var tcs = new TaskCompletionSource<PendingFeatures>();

            using(var httpClient = new HttpClient())
            {
                TwinApiHelper.AddHeadersAndSetBaseUrl(httpClient, section, apiVersion);

                var response = httpClient.GetAsync(pendingLicenses + serialNumber);

                if(response.Result.IsSuccessStatusCode == true)
                {
                    try
                    {
                        var activeLicences = JsonConvert.DeserializeObject<PendingFeatures>(response.Result.Content.ReadAsStringAsync().Result);

                        tcs.SetResult(activeLicences);
                    }
                    catch(Exception ex)
                    {
                        tcs.TrySetException(ex);
                    }
                }
                else
                {
                    tcs.TrySetException(new TwinApiException("Unsuccessful status code: " + response.Result.StatusCode));
                }
            }

            return tcs.Task;
        }

        public Task<FeatureLicenses> ActivateFeatureLicense(ulong serialNumber, string licenseId, string sicCode, DateTime expirationDate, double? apiVersion = null)
        {
            var tcs = new TaskCompletionSource<FeatureLicenses>();

            // The request body is written with System.Text.Json default options and maps licenseId
            // to featureId and sicCode to activatedBy; the reply is read back with Newtonsoft.
            var data = System.Text.Json.JsonSerializer.Serialize(new FeatureLicense()
            {
                featureId = licenseId,
                activatedBy = sicCode,
                expirationDate = expirationDate
            });

            using(var httpClient = new HttpClient())
            {
                TwinApiHelper.AddHeadersAndSetBaseUrl(httpClient, section, apiVersion);

                HttpContent content =new StringContent(data, Encoding.UTF8, "application/json"); 

                var response = httpClient.PostAsync(licenseActivated + serialNumber, content);

                if(response.Result.IsSuccessStatusCode == true)
                {
                    try
                    {
                        var featureLicenses = JsonConvert.DeserializeObject<FeatureLicenses>(response.Result.Content.ReadAsStringAsync().Result);

                        tcs.SetResult(featureLicenses);
                    }
                    catch(Exception ex)
                    {
                        tcs.TrySetException(ex);
                    }
                }
                else
                {
                    tcs.TrySetException(new TwinApiException("Unsuccessful status code: " + response.Result.StatusCode));
                }
            }

            return tcs.Task;
        }
    }
}
