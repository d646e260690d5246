using System;
using System.Configuration;

namespace Workbench.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>
        /// The data directory may name environment variables (the default is under %LOCALAPPDATA%); they are expanded once loaded.
        /// </summary>
        protected override void OnSettingsLoaded(object sender, SettingsLoadedEventArgs e)
        {
            base.OnSettingsLoaded(sender, e);

            var dataDirectory = (string)this[nameof(DataDirectory)];
            if (!string.IsNullOrEmpty(dataDirectory) && dataDirectory.Contains("%"))
            {
                this[nameof(DataDirectory)] = Environment.ExpandEnvironmentVariables(dataDirectory);
            }
        }
    }
}
