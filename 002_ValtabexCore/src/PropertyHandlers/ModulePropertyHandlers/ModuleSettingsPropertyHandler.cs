/*
 * Pushes each pending setting of a module's settings property through the injected
 * IModuleSettingHandler and raises a progress event after each one. Settings flagged NoAction or
 * Unavailable on entry are skipped without any call. After each handled setting, its resulting
 * flag decides the path for the next one. If a setting comes back Unavailable, the next pending
 * setting goes to UpdateUnavailableSetting, which takes no communication handler, instead of
 * UpdateSetting.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Model;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Core.SettingsHandler;
using Valtabex.Message.Enums;
using Setting = Valtabex.Core.SettingsHandler.Setting;

namespace Valtabex.Core.PropertyHandlers.ModulePropertyHandlers
{
    /// <summary>
    /// This class takes care of initializing the module settings property on a module
    /// </summary>
    public class ModuleSettingsPropertyHandler : ModuleFirmwarePropertyHandler, IModulePropertyHandler
    {
        #region Constructors

        public ModuleSettingsPropertyHandler(IModuleSettingHandler settingHandler)
        {
            this.settingHandler = settingHandler;
        }

        #endregion

        #region Fields

        private readonly IModuleSettingHandler settingHandler;

        #endregion

        #region Public Events

        public event PropertyUpdateEventHandler PropertyUpdateEventHandler;

        #endregion

        #region Protected Methods

        protected override void PerformPropertyUpdate(IProductCommunicationHandler communicationHandler, Enums.ModuleType module, IProperty property)
        {
            if (!(property is ModuleSettingsProperty moduleSettingsProperty))
            {
                return;
            }

            // Total used for progress, for example 3 pending settings give events (3,1), (3,2) and
            // (3,3). The last event reaches the total only when this count matches the settings
            // that RequiresAnyUpdate lets through.
            var numberOfSettingsToUpdate = moduleSettingsProperty.GetNumberOfSettingsToUpdate();
            var settingsUpdated = 0;
            // Starts true, so the first pending setting is always sent to the module.
            var moduleResponding = true;

            foreach (var setting in moduleSettingsProperty.GetAll())
            {
                if (!RequiresAnyUpdate(setting))
                {
                    continue;
                }

                if (moduleResponding)
                {
                    settingHandler.UpdateSetting(communicationHandler, setting, module);
                }
                else
                {
                    settingHandler.UpdateUnavailableSetting(setting, module);
                }

                // Recomputed after every handled setting, so it turns true again as soon as a
                // setting ends with any flag other than Unavailable.
                moduleResponding = setting.Flag != SettingFlag.Unavailable;

                // Counts settings handled by either branch, not only those sent to the module.
                settingsUpdated++;

                PropertyUpdateEventHandler?.Invoke(this, new PropertyUpdateEventArgs(numberOfSettingsToUpdate, settingsUpdated));

            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Because Unavailable settings are filtered out before any call, only flags assigned by
        /// the handler during this loop can switch moduleResponding to false.
        /// </summary>
        private bool RequiresAnyUpdate(Setting setting)
        {
            return setting.Flag != SettingFlag.NoAction && setting.Flag != SettingFlag.Unavailable;
        }
        #endregion
    }
}
