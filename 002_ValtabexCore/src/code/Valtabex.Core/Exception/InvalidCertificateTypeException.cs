/*
 * Thrown for a certificate type that cannot be uploaded to a module. The certificate type and the
 * target module are both kept as properties and named in the message.
 */
using Valtabex.Message.Enums;

namespace Valtabex.Core.Exceptions.FirmwareUpload
{
	public class InvalidCertificateTypeException : System.Exception
	{
		public InvalidCertificateTypeException(RsiCertificateType certificateType, DestinationAddress module)
			: base($"Certificate type {certificateType} cannot be uploaded to {module}")
		{
			CertificateType = certificateType;
			Module = module;
		}

		public RsiCertificateType CertificateType { get; }
		public DestinationAddress Module { get; }
	}
}
