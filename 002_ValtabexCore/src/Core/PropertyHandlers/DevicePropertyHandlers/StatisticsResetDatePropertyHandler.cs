/*
 * Keeps the statistics reset date in step with setting 56 on LeaderMotorsafety1, where it is
 * stored as a hoist timestamp. Each Update reads the setting if a read is pending, then writes the
 * property's date if a write is pending. A rejected write puts the module's value back into the
 * property before the exception propagates.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Exceptions;
using Valtabex.Core.Extensions;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Core.SettingsHandler;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.Exceptions.ThirdGen.ModuleSettings;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers
{
    public class StatisticsResetDatePropertyHandler : DevicePropertyHandler<StatisticsResetDateProperty>
    {
        private const int OneStep = 1;
        private const int StatisticsResetDateSettingIndex = 56;

        private IModuleSettingHandler settingsHandler;

        public StatisticsResetDatePropertyHandler(IModuleSettingHandler settingsHandler) : base(ModuleType.LeaderMotorsafety1)
        {
            this.settingsHandler = settingsHandler;
        }

        public override event PropertyUpdateEventHandler PropertyUpdateEventHandler;

        protected override void PerformPropertyUpdate(IProductCommunicationHandler communicationHandler, StatisticsResetDateProperty property)
        {
            if (!property.IsRead)
            {
                Read(communicationHandler, property);
            }

            if (!property.IsWritten)
            {
                Write(communicationHandler, property);
            }

            PropertyUpdateEventHandler?.Invoke(this, new PropertyUpdateEventArgs(OneStep, OneStep));
        }

        private void Read(IProductCommunicationHandler communicationHandler, StatisticsResetDateProperty property)
        {
            var setting = new Setting(StatisticsResetDateSettingIndex, Enums.SettingFlag.NoAction);
            settingsHandler.Read(communicationHandler, setting, Module);
            // settingsHandler.Read is expected to fill setting.Value, and HoistTimestampToDate
            // turns the timestamp into the date the property stores.
            var timestamp = setting.Value.Value;
            property.Read(timestamp.HoistTimestampToDate());
        }

        private void Write(IProductCommunicationHandler communicationHandler, StatisticsResetDateProperty property)
        {
            // The date goes out through DateToHoistTimestamp, the inverse of the conversion used
            // on read, with the same index and NoAction flag.
            var setting = new Setting(StatisticsResetDateSettingIndex, Enums.SettingFlag.NoAction) { Value = property.StatisticsResetDate.DateToHoistTimestamp() };
            try
            {
                settingsHandler.Write(communicationHandler, setting, Module);
                property.Write();
            }
            catch (SettingValueException exception)
            {
                // The setting attached to the exception carries the value the module kept.
                // Converting it back overwrites the rejected date, property.Write is skipped, and
                // because of the rethrow the event is not raised.
                property.StatisticsResetDate = exception.Setting.Value.Value.HoistTimestampToDate();
                throw;
            }
        }
    }
}
