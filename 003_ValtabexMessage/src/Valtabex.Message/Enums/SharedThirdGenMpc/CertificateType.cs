/*
 * Names certificate kinds; TLSCertificate, the single member, has value 0.
 */
namespace Valtabex.Message.Enums
{
    public enum CertificateType
    {
        TLSCertificate
    }
}
