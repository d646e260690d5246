/*
 * Twin API outcome that adds the returned Certificate to the success flag, HTTP status and result
 * text set by the base class.
 */
using System.Net;

namespace Valtabex.SettingsManager.Model.DigitalTwin
{
    public class TwinApiCertificateResult : TwinApiResult
    {
        public Certificate Certificate { get; set; }

        public TwinApiCertificateResult(bool success, HttpStatusCode httpStatusCode, string result, Certificate certificate) : base(success, httpStatusCode, result)
        {
            Certificate = certificate;
        }
    }
}
