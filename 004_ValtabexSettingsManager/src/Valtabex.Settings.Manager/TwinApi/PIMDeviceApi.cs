/*
 * Reads product catalogue entries from the twin API's PIMDevice section: every device, released
 * devices, the public feature list, or one device by item number. Each method makes one blocking
 * GET on its own HttpClient after TwinApiHelper configures it. It returns a task that has already
 * completed, holding either the Newtonsoft-parsed body or, on a non-success status or a parse
 * failure, an exception. These paths carry no serial number, and the two named paths have no
 * trailing slash.
 */
using Valtabex.SettingsManager.Enums;
using Valtabex.SettingsManager.Model.DigitalTwin;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Valtabex.SettingsManager.TwinApi
{
    public class PIMDeviceApi
    {
        const TwinAPISection section = TwinAPISection.PIMDevice;

        /// <summary>
        /// These are used as whole relative paths, so nothing is appended after them.
        /// </summary>
        const string released       = "released";
        const string publicFeatures = "publicFeatures";

        public Task<List<PIMDevice>> GetAll(double? apiVersion = null)
        {
            // The completion source lets a synchronous method hand back a Task; before return it
            // is completed once, either with the list or with an exception.
            var tcs = new TaskCompletionSource<List<PIMDevice>>();

            using(var httpClient = new HttpClient())
            {
                TwinApiHelper.AddHeadersAndSetBaseUrl(httpClient, section, apiVersion);

                // An empty relative path sends the request to the configured base address itself,
                // with nothing appended.
                var response = httpClient.GetAsync("");

                if(response.Result.IsSuccessStatusCode == true)
                {
                    try
                    { 
                        // The body must be a JSON array; a single object or any other shape makes
                        // Newtonsoft throw, and the task faults.
                        var products = JsonConvert.DeserializeObject<List<PIMDevice>>(response.Result.Content.ReadAsStringAsync().Result);

                        tcs.SetResult(products);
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

        public Task<List<PIMDevice>> GetReleased(double? apiVersion = null)
        {
            var tcs = new TaskCompletionSource<List<PIMDevice>>();

            using(var httpClient = new HttpClient())
            {
                TwinApiHelper.AddHeadersAndSetBaseUrl(httpClient, section, apiVersion);

                // Same flow as GetAll, differing only in the released path.
                var response = httpClient.GetAsync(released);

                if(response.Result.IsSuccessStatusCode == true)
                {
                    try
                    { 
                        var products = JsonConvert.DeserializeObject<List<PIMDevice>>(response.Result.Content.ReadAsStringAsync().Result);

                        tcs.SetResult(products);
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

        public Task<List<PublicFeature>> GetPublicFeatures(double? apiVersion = null)
        {
            var tcs = new TaskCompletionSource<List<PublicFeature>>();

            using(var httpClient = new HttpClient())
            {
                TwinApiHelper.AddHeadersAndSetBaseUrl(httpClient, section, apiVersion);

                // Same flow again, but the body is parsed into PublicFeature items rather than
                // devices.
                var response = httpClient.GetAsync(publicFeatures);

                if(response.Result.IsSuccessStatusCode == true)
                {
                    try
                    { 
                        var products = JsonConvert.DeserializeObject<List<PublicFeature>>(response.Result.Content.ReadAsStringAsync().Result);

                        tcs.SetResult(products);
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

        /// <summary>
        /// Returns a single PIMDevice rather than a list; the caller sees failures only when
        /// awaiting the task or reading its result.
        /// </summary>
        public Task<PIMDevice> Get(ulong itemNumber, double? apiVersion = null)
        {
            var tcs = new TaskCompletionSource<PIMDevice>();

            using(var httpClient = new HttpClient())
            {
                TwinApiHelper.AddHeadersAndSetBaseUrl(httpClient, section, apiVersion);

                // The item number alone forms the path, so item 5001 becomes the relative path
                // 5001 under the base address.
                var response = httpClient.GetAsync($"{itemNumber}");

                if(response.Result.IsSuccessStatusCode == true)
                {
                    try
                    { 
                        var device = JsonConvert.DeserializeObject<PIMDevice>(response.Result.Content.ReadAsStringAsync().Result);

                        tcs.SetResult(device);
                    }
                    catch(Exception ex)
                    {
                        tcs.TrySetException(ex);
                    }
                }
                else
                {
                    // Any non-success status, including not found for an unknown item, faults the
                    // task with TwinApiException.
                    tcs.TrySetException(new TwinApiException("Unsuccessful status code: " + response.Result.StatusCode));
                }
            }

            return tcs.Task;
        }
    }
}
