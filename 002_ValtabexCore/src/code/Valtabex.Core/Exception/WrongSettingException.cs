/*
 * Raised when a module answers with a different setting than the one requested.
 */
using Valtabex.Message.Enums;

namespace Valtabex.Core.Exceptions.ThirdGen.ModuleSettings
{
	public class WrongSettingException : System.Exception
	{
		public WrongSettingException(int requestedSetting, int receivedSetting, DestinationAddress module)
			: base($"Setting {requestedSetting} was requested, but setting {receivedSetting} was received from module {module}")
		{
			// As with WrongCounterException, the module is used only in the message text.
			ReceivedSetting = receivedSetting;
			RequestedSetting = requestedSetting;
		}

		public int RequestedSetting { get; }

		public int ReceivedSetting { get; }
	}
}
