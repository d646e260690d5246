/*
 * Keeps a fixed array of settings whose position equals each setting's index. It queues actions on
 * them and answers which ones still need reading or writing. The visible range ends at the last
 * setting not flagged Unavailable. That range only shrinks once a handler marks trailing settings
 * unavailable, so bulk operations after a read skip settings the module lacks.
 */
using System.Linq;
using Valtabex.Core.Enums;

namespace Valtabex.Core.SettingsHandler
{
    public class Settings : ISettingsContainer
    {
        /// <summary>
        /// Size used by the parameterless constructor.
        /// </summary>
        private const int MaximumNumberOfSettings = 100;
        private readonly Setting[] settings;

        public Settings(int numberOfSettings)
        {
            settings = new Setting[numberOfSettings];
            for (int i = 0; i < numberOfSettings; i++) 
                settings[i] = new Setting(i,SettingFlag.NoAction);
        }

        public Settings()
        {
            settings = new Setting[MaximumNumberOfSettings];
            for (int i = 0; i < MaximumNumberOfSettings; i++)
                settings[i] = new Setting(i, SettingFlag.NoAction);
        }

        public Setting[] GetAll()
        {
            // Example: with 100 settings where indices 10–99 are Unavailable, this returns indices
            // 0–9. Unavailable settings before the last available one are still included.
            return settings.Take(GetNumberOfAvailableSettings()).ToArray();
        }

        public bool AnyToRead()
        {
            // Checks the whole array, not just GetAll's range.
            return settings.Any(RequiresRead);
        }

        public bool AnyToWrite()
        {
            return settings.Any(RequiresWrite);
        }

        public Setting GetSetting(int index)
        {
            return settings[index];
        }

        /// <summary>
        /// A reset with an unknown default matches both RequiresRead and RequiresWrite but is
        /// counted once here.
        /// </summary>
        public int GetNumberOfSettingsToUpdate()
        {
            return settings.Count(RequiresAnyUpdate);
        }

        public void SetAllToBeRead()
        {
            // Implicit flags are used so that bulk requests flag missing settings Unavailable
            // without raising an error.
            var availableSettings = GetAll();
            foreach (var setting in availableSettings)
                setting.SetToBeReadIfExists();
        }

        public void SetAllToBeReset()
        {
            var availableSettings = GetAll();
            foreach (var setting in availableSettings)
                setting.SetToBeResetIfExists();
        }

        public void SetToBeRead(int index)
        {
            settings[index].SetToBeRead();
        }

        public void SetToBeRead(Setting index)
        {
            SetToBeRead(index.Index);
        }

        public void SetToBeWritten(int index, int value)
        {
            settings[index].SetToBeWritten(value);
        }

        public void SetToBeWritten(Setting indexAndValue)
        {
            // The Setting must carry a non-null Value; only its Index and Value are used.
            SetToBeWritten(indexAndValue.Index, indexAndValue.Value.Value);
        }

        public void SetToBeReset(int index)
        {
            settings[index].SetToBeReset();
        }

        public void SetToBeReset(Setting index)
        {
            SetToBeReset(index.Index);
        }

        public override string ToString()
        {
            return string.Format("Available settings {0}",GetAll().Length);
        }

        private bool RequiresAnyUpdate(Setting setting)
        {
            return RequiresWrite(setting) || RequiresRead(setting);
        }

        private bool RequiresWrite(Setting setting)
        {
            return setting.ToBeWritten() || setting.ToBeReset();
        }

        private bool RequiresRead(Setting setting)
        {
            // DefaultValueToBeRead can only be true for a reset flag, so a reset with a null
            // default counts as both a read and a write.
            return setting.ToBeRead() || setting.DefaultValueToBeRead();
        }

        private int GetNumberOfAvailableSettings()
        {
            try
            {
                // Last throws InvalidOperationException when every setting is Unavailable, or the
                // array is empty, which gives zero available settings.
                return settings.Last(x=> x.Flag != SettingFlag.Unavailable).Index+1;
            }
            catch (System.InvalidOperationException )
            {
                return 0;
            }
        }
    }
}
