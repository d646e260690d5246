/*
 * Certificate strings returned with a TwinApiCertificateResult: the certificate, its private key,
 * a PFX form and a thumbprint.
 */
namespace Valtabex.SettingsManager.Model.DigitalTwin
{
    public class Certificate
    {
        public string certificate { get; set; }
        public string privateKey { get; set; }
        public string pfx { get; set; }
        public string thumbprint { get; set; }
    }
}
