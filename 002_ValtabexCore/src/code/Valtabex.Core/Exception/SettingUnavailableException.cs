using Valtabex.Core.SettingsHandler;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Exception
{
	public class SettingUnavailableException : System.Exception
	{
		public SettingUnavailableException(Setting setting, DestinationAddress module)
			: base($"Setting {setting.Index} does not exists on module {module}")
		{
			Setting = setting;
			Module = module;
		}

		public Setting Setting { get; }

		public DestinationAddress Module { get; }
	}
}
