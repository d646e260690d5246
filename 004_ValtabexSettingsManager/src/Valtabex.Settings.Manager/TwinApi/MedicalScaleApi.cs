/*
 * Reads a device's legal data and legal address from the twin API's MedicalScale section. Each
 * method makes one blocking GET on a fresh HttpClient, with the serial number appended to a
 * relative path. A success status yields the Newtonsoft-parsed object in a task that has already
 * completed; a failure status or an unparseable body yields a faulted task instead.
 */
using Valtabex.SettingsManager.Enums;
using Valtabex.SettingsManager.Model.DigitalTwin;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Valtabex.SettingsManager.TwinApi
{
    public class MedicalScaleApi
    {
        const TwinAPISection section = TwinAPISection.MedicalScale;

        /// <summary>
        /// Serial 1234 gives the paths GetLegaldata/1234 and GetAddress/1234.
        /// </summary>
        const string getLegalData   = "GetLegaldata/";
        const string getAddress     = "GetAddress/";

        public Task<LegalData> GetLegalData(ulong serialNumber, double? apiVersion = null)
        {
            var tcs = new TaskCompletionSource<LegalData>();

            using(var httpClient = new HttpClient())
            {
                TwinApiHelper.AddHeadersAndSetBaseUrl(httpClient, section, apiVersion);

                var response = httpClient.GetAsync(getLegalData + serialNumber);

                if(response.Result.IsSuccessStatusCode == true)
                {
                    try
                    { 
                        // Parse failures are caught and fault the task, so callers see them when
                        // awaiting rather than from this call.
                        var legaldata = JsonConvert.DeserializeObject<LegalData>(response.Result.Content.ReadAsStringAsync().Result);

                        tcs.SetResult(legaldata);
                    }
                    catch(Exception ex)
                    {
                        tcs.TrySetException(ex);
                    }
                }
                else
                {
                    // The status code is carried in the TwinApiException message; the response
                    // body is discarded.
                    tcs.TrySetException(new TwinApiException("Unsuccessful status code: " + response.Result.StatusCode));
                }
            }

            return tcs.Task;
        }

        /// <summary>
        /// Follows the same flow as GetLegalData but targets GetAddress/ and parses into
        /// LegalAddress; error handling is identical.
        /// </summary>
        public Task<LegalAddress> GetAddress(ulong serialNumber, double? apiVersion = null)
        {
            var tcs = new TaskCompletionSource<LegalAddress>();

            using(var httpClient = new HttpClient())
            {
                TwinApiHelper.AddHeadersAndSetBaseUrl(httpClient, section, apiVersion);

                var response = httpClient.GetAsync(getAddress + serialNumber);

                if(response.Result.IsSuccessStatusCode == true)
                {
                    try
                    { 
                        var legaldata = JsonConvert.DeserializeObject<LegalAddress>(response.Result.Content.ReadAsStringAsync().Result);

                        tcs.SetResult(legaldata);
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
