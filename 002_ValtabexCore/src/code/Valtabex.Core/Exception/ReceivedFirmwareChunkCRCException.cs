/*
 * A module reported a CRC error in a firmware chunk it received; the module's address is kept.
 */
using Valtabex.Message.Enums;

namespace Valtabex.Core.Exceptions.FirmwareUpload
{
	public class ReceivedFirmwareChunkCRCException : System.Exception
	{
		public ReceivedFirmwareChunkCRCException(DestinationAddress module)
			: base($"Module {module} reported a CRC error in a received firmware chunk")
		{
			Module = module;
		}

		public DestinationAddress Module { get; }
	}
}
