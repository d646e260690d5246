/*
 * A firmware upgrade failure of one module; the message puts the module's address before the given
 * reason.
 */
using Valtabex.Message.Enums;

namespace Valtabex.Core.Exceptions.FirmwareUpgrade
{
	public class FirmwareUpgradeException : System.Exception
	{
		public FirmwareUpgradeException(DestinationAddress module, string message)
			: base($"Firmware upgrade of {module} failed: {message}")
		{
			Module = module;
		}

		public DestinationAddress Module { get; }
	}
}
