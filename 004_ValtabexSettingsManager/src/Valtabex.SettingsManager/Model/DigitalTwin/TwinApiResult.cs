/*
 * Outcome of a twin API call: a success flag, the HTTP status code and a result string. All three
 * are set by the constructor but remain publicly writable.
 */
using System.Net;

namespace Valtabex.SettingsManager.Model.DigitalTwin
{
    public class TwinApiResult
    {
        public bool Success { get; set; }
        public HttpStatusCode HttpStatusCode { get; set; }
        public string Result { get; set; }

        public TwinApiResult(bool success, HttpStatusCode httpStatusCode, string result)
        {
            Success = success;
            HttpStatusCode = httpStatusCode;
            Result = result;
        }
    }
}
