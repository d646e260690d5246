/*
 * Drives production-tester steps against the twin API: looking up a serial number, fetching its
 * provisioning certificate, finalizing it, and checking an upgrade order for new product data.
 * Lookup and Provision answer serial numbers known to TestProducts locally, without an HTTP call.
 * Every other path makes one blocking request on a fresh HttpClient configured by TwinApiHelper
 * and returns a task that has already completed. Provision, Finalize and GetSnUpgradeData report
 * many failures as result values rather than faulted tasks. Finalize throws straight out of the
 * call on unexpected statuses.
 */
using Valtabex.Core.Model;
using Valtabex.SettingsManager.Enums;
using Valtabex.SettingsManager.Model.DigitalTwin;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace Valtabex.SettingsManager.TwinApi
{
	public class ProductionTesterApi
    {
        const TwinAPISection section = TwinAPISection.ProductionTester;

		/// <summary>
		/// The earliest production date GetSnUpgradeData accepts; an earlier parsed date makes it
		/// report false.
		/// </summary>
		static readonly DateTime M3StartDate = new DateTime(2016,10, 1);

		const string isValidUpgradeByOrderlookup = "IsValidUpgradeByOrder/";

		const string lookup			= "Lookup/";
		const string provision		= "Provision/";
		const string finalize       = "Finalize/";

		/// <summary>
		/// Get provisoning data from M3
		/// </summary>
		/// <returns>TwinApiCertificateResult</returns>
		public Task<TwinApiCertificateResult> Provision(ulong serialNumber, double? apiVersion = null)
		{
			var tcs = new TaskCompletionSource<TwinApiCertificateResult>();

			// Test serial numbers get a failed result with NotImplemented and an empty
			// Certificate, and no request is made.
			if(TestProducts.Contains(serialNumber.ToString()))
			{
				tcs.SetResult(new TwinApiCertificateResult(false, HttpStatusCode.NotImplemented, "This is a test serial number why it has not been provisioned", new Certificate()));
				return tcs.Task;
			}

			using(var httpClient = new HttpClient())
			{
				TwinApiHelper.AddHeadersAndSetBaseUrl(httpClient, section, apiVersion);

				var response = httpClient.GetAsync(provision + serialNumber);

				// The body is read before the status check so that, on failure, its text can go
				// into the result message.
				var result = response.Result.Content.ReadAsStringAsync();

				if(response.Result.IsSuccessStatusCode == true)
				{
					try
					{
						var certificate = JsonConvert.DeserializeObject<Certificate>(result.Result);

						tcs.SetResult(new TwinApiCertificateResult(true, response.Result.StatusCode, "", certificate));
					}
					catch(Exception ex)
					{
						// A parse error does not fault the task; it becomes a failed result that
						// keeps the HTTP status and the exception text.
						var message = $"Could not parse JSON into Certificate. Exception: {ex?.ToString()}";
						tcs.SetResult(new TwinApiCertificateResult(false, response.Result.StatusCode, message, new Certificate()));
					}
				}
				else
				{
					var message = $"Unsuccessful status code. Result: {result.Result}";
					tcs.SetResult(new TwinApiCertificateResult(false, response.Result.StatusCode, message, new Certificate()));
					tcs.TrySetException(new TwinApiException("Unsuccessful status code: " + response.Result.StatusCode));
				}
			}

			return tcs.Task;
		}

		/// <returns>LookupResult</returns>
		public Task<LookupResult> Lookup(ulong serialNumber, double? apiVersion = null)
		{
			// Formats the number in decimal and delegates, so both overloads share the
			// test-product check and the request path.
			return Lookup(serialNumber.ToString(), apiVersion);
		}

		/// <returns>LookupResult</returns>
		public Task<LookupResult> Lookup(string serialNumber, double? apiVersion = null)
		{
			var tcs = new TaskCompletionSource<LookupResult>();

			if(TestProducts.Contains(serialNumber))
			{
				// Test serial numbers return the stored LookupResult from TestProducts without
				// contacting the server.
				tcs.SetResult(TestProducts.Get(serialNumber));
			}
			else
			{

				using(var httpClient = new HttpClient())
				{
					TwinApiHelper.AddHeadersAndSetBaseUrl(httpClient, section, apiVersion);

					var response = httpClient.GetAsync(lookup + serialNumber);

					if(response.Result.IsSuccessStatusCode == true)
					{
						try
						{
							var certificate = JsonConvert.DeserializeObject<LookupResult>(response.Result.Content.ReadAsStringAsync().Result);

							tcs.SetResult(certificate);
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
			}
			return tcs.Task;
		}

		/// <returns>TwinApiResult</returns>
		public Task<TwinApiResult> Finalize(long serialNumber, double? apiVersion = null)
		{
			var tcs = new TaskCompletionSource<TwinApiResult>();

			using(var httpClient = new HttpClient())
			{
				TwinApiHelper.AddHeadersAndSetBaseUrl(httpClient, section, apiVersion);
				var response = httpClient.GetAsync(finalize + serialNumber);
				var result = response.Result.Content.ReadAsStringAsync();

				// OK succeeds. BadRequest and MethodNotAllowed are returned as a failed result.
				// Any other status throws TwinApiException directly from this call instead of
				// faulting the task.
				switch(response.Result.StatusCode)
				{
					case HttpStatusCode.OK:
						tcs.SetResult(new TwinApiResult(true, response.Result.StatusCode, result.Result));
						break;

					case HttpStatusCode.BadRequest:
					case HttpStatusCode.MethodNotAllowed:
						tcs.SetResult(new TwinApiResult(false, response.Result.StatusCode, result.Result));
						break;

					default:
						throw new TwinApiException("Unexpected result from M3");
				}
			}

			return tcs.Task;
		}

		/// <summary>
		/// Callers receive a new ProductInfo even when the check fails; its fields may be partly
		/// filled if parsing stops midway.
		/// </summary>
		public Task<bool> GetSnUpgradeData(ulong currentSerialNumber, uint upgradeOrderNumber, out ProductInfo newProductInfo, double? apiVersion = null)
		{
			var tcs = new TaskCompletionSource<bool>();

			newProductInfo = new ProductInfo();

			// Pads the order number to ten digits, e.g. 456 becomes 0000000456, giving
			// IsValidUpgradeByOrder/<serial>/0000000456; a uint never exceeds ten digits.
			var order10 = upgradeOrderNumber.ToString().PadLeft(10,'0');

			using(var httpClient = new HttpClient())
			{
				TwinApiHelper.AddHeadersAndSetBaseUrl(httpClient, section, apiVersion);

				var response = httpClient.GetAsync(isValidUpgradeByOrderlookup + currentSerialNumber.ToString() + "/" + order10);

				if(response.Result.IsSuccessStatusCode == true)
				{
					try
					{
						var upgradeRoot = JsonConvert.DeserializeObject<JObject>(response.Result.Content.ReadAsStringAsync().Result);

						// The reply is read as loose JSON: a missing serial, itemno or proddate
						// key, or a value that does not convert, throws and ends in a false
						// result.
						newProductInfo.HoistSerialNumber		= upgradeRoot["serial"].ToObject<ulong>();
						newProductInfo.HoistProductNumber		= upgradeRoot["itemno"].ToObject<uint>();
						newProductInfo.HoistProductionDate		= upgradeRoot["proddate"].ToObject<DateTime>();

						// This throws inside the try, so an out-of-range date is reported as
						// false, just like a parse failure.
						if(newProductInfo.HoistProductionDate < M3StartDate)
						{
							throw new TwinApiException($"New production date invalid: {newProductInfo.HoistProductionDate}");
						}

						tcs.SetResult(true);
					}
					catch(Exception ex)
					{
						tcs.SetResult(false);
						tcs.TrySetException(ex);
					}
				}
				else
				{
					tcs.SetResult(false);
					tcs.TrySetException(new TwinApiException("Unsuccessful status code: " + response.Result.StatusCode));
				}
			}

			return tcs.Task;
		}
	}
}
