/*
 * Signals that a setting does not exist on a module, given either the setting or only its index.
 */
using Valtabex.Core.SettingsHandler;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Exceptions.ThirdGen.ModuleSettings
{
	public class SettingUnavailableException : System.Exception
	{
		public SettingUnavailableException(Setting setting, DestinationAddress module)
			: base($"Setting {setting.Index} does not exists on module {module}")
		{
			Setting = setting;
			Module = module;
		}

		/// <summary>
		/// Index-only overload: Setting stays null and the index appears only in the message.
		/// </summary>
		public SettingUnavailableException(ushort settingIndex, DestinationAddress module)
			: base($"Setting {settingIndex} does not exists on module {module}")
		{
			Module = module;
		}

		public Setting Setting { get; }

		public DestinationAddress Module { get; }
	}
}
