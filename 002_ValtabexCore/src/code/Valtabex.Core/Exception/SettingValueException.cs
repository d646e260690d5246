/*
 * Raised when a setting keeps a different value after a write request, built either from a Setting
 * or from raw message values.
 */
using Valtabex.Core.SettingsHandler;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Exceptions.ThirdGen.ModuleSettings
{
	public class SettingValueException : System.Exception
	{
		public SettingValueException(Setting setting, DestinationAddress module,
			int requestedValue)
			: base($"Setting {setting.Index} was requested to be written to {requestedValue} on module {module}, but its value remains {setting.Value}")
		{
			Setting = setting;
			Module = module;
			RequestedValue = requestedValue;
		}

		/// <summary>
		/// Raw overload: Setting stays null, and the index and remaining value appear only in the
		/// message, since no property holds them.
		/// </summary>
		public SettingValueException(ushort settingIndex, DestinationAddress module, ushort requestedValue, uint remainingValue)
			: base($"Setting {settingIndex} was requested to be written to {requestedValue} on module {module}, but its value remains {remainingValue}")
		{
			Module = module;
			RequestedValue = requestedValue;
		}

		public Setting Setting { get; }

		public DestinationAddress Module { get; }

		public int RequestedValue { get; }
	}
}
