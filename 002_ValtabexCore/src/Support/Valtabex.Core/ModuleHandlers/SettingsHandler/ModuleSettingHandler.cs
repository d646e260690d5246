/*
 * Reads, writes and resets numbered module settings over a product communication handler, and
 * keeps each Setting's flag in step with the outcome. UpdateSetting dispatches on the setting's
 * flag to a read, write or reset handler, and these call the public Read and Write. Read and Write
 * each retry a single attempt up to three times. Every write is checked by reading the setting
 * back. A setting the module reports as missing is flagged Unavailable; the handler throws only
 * when the caller asked for that setting explicitly.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Exceptions;
using Valtabex.Core.Extensions;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Core.Exceptions.ThirdGen.ModuleSettings;
using Valtabex.Message.Hoist.SharedThirdGenMpc;
using Valtabex.Message.Hoist.ThirdGen;

namespace Valtabex.Core.SettingsHandler
{
    public class ModuleSettingHandler : IModuleSettingHandler
    {
        /// <summary>
        /// Upper bound on attempts in Read and Write; only the exception types each one catches
        /// cause a retry.
        /// </summary>
        private const int NumberOfAttempts = 3;

        /// <summary>
        /// Parameter number the module echoes back when it has no setting at the requested index.
        /// </summary>
        private const ushort NotExistingSettingIndex = 0xFFFF;

        /// <summary>
        /// Stored value that makes AttemptToReadExcludeLast probe the next index before accepting a
        /// setting.
        /// </summary>
        private const int LastSettingMarkerValue = 32700;

        public void Read(IProductCommunicationHandler communicationHandler, Setting setting, ModuleType moduleType)
        {
            Read(communicationHandler, setting, moduleType.GetDestination());
        }

        public void Read(IProductCommunicationHandler communicationHandler, Setting setting, DestinationAddress moduleAddress)
        {
            // The loop always runs at least once, so the exception thrown after it is always the
            // one caught in the last attempt. Any other exception type escapes at once, without a
            // retry.
            System.Exception lastCatched = new System.Exception();
            for (int i = 0; i < NumberOfAttempts; ++i)
                try
                {
                    AttemptToReadExcludeLast(communicationHandler, setting, moduleAddress);
                    return;

                }
                catch (SettingUnavailableException exception)
                {
                    lastCatched = exception;
                }
                catch (WrongSettingException exception)
                {
                    lastCatched = exception;
                }
            throw lastCatched;
        }

        public void Write(IProductCommunicationHandler communicationHandler, Setting setting, ModuleType moduleType)
        {
            Write(communicationHandler, setting, moduleType.GetDestination());
        }

        public void Write(IProductCommunicationHandler communicationHandler, Setting setting, DestinationAddress moduleAddress)
        {
            System.Exception lastCatched = new System.Exception();
            // The requested value is captured before the loop because AttemptToWrite's read-back
            // overwrites setting.Value with what the module holds. Restoring it on each attempt
            // makes every retry send the requested value. A setting with no value fails here
            // before any message is sent.
            int value = setting.Value.Value;
            for (int i = 0; i < NumberOfAttempts; ++i)
                try
                {
                    setting.Value = value;
                    AttemptToWrite(communicationHandler, setting, moduleAddress);
                    return;

                }
                catch (SettingUnavailableException exception)
                {
                    lastCatched = exception;
                }
                catch (WrongSettingException exception)
                {
                    lastCatched = exception;
                }
                catch (SettingValueException exception)
                {
                    lastCatched = exception;
                }
            throw lastCatched;
        }

        public void UpdateUnavailableSetting(Setting setting, ModuleType moduleType)
        {
            UpdateUnavailableSetting(setting, moduleType.GetDestination());
        }

        /// <summary>
        /// The setting is flagged Unavailable in every case, through the finally block. The
        /// exception is raised only for explicit requests, so implicit bulk reads and resets skip
        /// missing settings silently.
        /// </summary>
        public void UpdateUnavailableSetting(Setting setting, DestinationAddress moduleAddress)
        {
            try
            {
                if (RequiresExplicitUpdate(setting))
                    throw new SettingUnavailableException(setting, moduleAddress);
            }
            finally
            {
                setting.SetToBeUnavailable();
            }
        }

        public void UpdateSetting(IProductCommunicationHandler communicationHandler, Setting setting, ModuleType moduleType)
        {
            UpdateSetting(communicationHandler, setting, moduleType.GetDestination());
        }

        /// <summary>
        /// A setting holds one flag at a time, and each handler clears it on success. At most one
        /// branch does work per call.
        /// </summary>
        public void UpdateSetting(IProductCommunicationHandler communicationHandler, Setting setting, DestinationAddress moduleAddress)
        {
            if(setting.ToBeRead())
                HandleReadingSetting(communicationHandler, setting, moduleAddress);
            if (setting.ToBeWritten())
                HandleWritingSetting(communicationHandler, setting, moduleAddress);
            if (setting.ToBeReset())
                HandleResettingSetting(communicationHandler, setting, moduleAddress);
        }

        /// <summary>
        /// Covers the explicit reset, write and explicit read flags. Write has no implicit form, so
        /// a missing setting that was due to be written always counts as explicit.
        /// </summary>
        private bool RequiresExplicitUpdate(Setting setting)
        {
            return setting.ToBeResetExplicitly() || setting.ToBeWritten() || setting.ToBeReadExplicitly();
        }

        /// <summary>
        /// A missing setting goes to UpdateUnavailableSetting, which rethrows only for an explicit
        /// read. WrongSettingException propagates after Read's retries, and the flag is left
        /// unchanged.
        /// </summary>
        private void HandleReadingSetting(IProductCommunicationHandler communicationHandler, Setting setting, DestinationAddress moduleAddress)
        {
            try
            {
                Read(communicationHandler, setting, moduleAddress);
                setting.SetToBeCompleted();
            }
            catch (SettingUnavailableException)
            {
                UpdateUnavailableSetting(setting, moduleAddress);
            }
        }

        /// <summary>
        /// A write always targets a setting the caller named, so a missing setting is flagged
        /// Unavailable and the exception is always rethrown.
        /// </summary>
        private void HandleWritingSetting(IProductCommunicationHandler communicationHandler, Setting setting, DestinationAddress moduleAddress)
        {
            try
            {
                Write(communicationHandler, setting, moduleAddress);
                setting.SetToBeCompleted();
            }
            catch (SettingUnavailableException)
            {
                setting.SetToBeUnavailable();
                throw;
            }
        }

        /// <summary>
        /// When the default is still null, a read fills Value, DefaultValue and the limits first. A
        /// write follows only when the two differ. For example, Value 12 with DefaultValue 10
        /// writes 10, while Value 10 skips the write. A null Value with a known default also
        /// differs, so it is written.
        /// </summary>
        private void HandleResettingSetting(IProductCommunicationHandler communicationHandler, Setting setting, DestinationAddress moduleAddress)
        {
            try
            {
                if (setting.DefaultValueToBeRead())
                    Read(communicationHandler, setting, moduleAddress);
                if (setting.Value != setting.DefaultValue)
                {
                    setting.Value = setting.DefaultValue;
                    Write(communicationHandler, setting, moduleAddress);
                }
                setting.SetToBeCompleted();
            }
            catch (SettingUnavailableException)
            {
                UpdateUnavailableSetting(setting, moduleAddress);
            }
        }

        private void AttemptToReadExcludeLast(IProductCommunicationHandler communicationHandler, Setting setting, DestinationAddress moduleAddress)
        {
            // The module update allocates an extra flash position to the settings after a modification. 
            // Therefore, the setting is checked to see if the EE is being used
            // Then the next index is checked to see if the EE is being used. If next index is not used, 
            // then the original setting is the last one and should be excluded.
            AttemptToRead(communicationHandler, setting, moduleAddress);
            // The first read has already filled in the setting's fields, marker value included,
            // before the next index is probed. Example: index 5 reads 32700 and index 6 answers
            // 0xFFFF, so index 5 is reported unavailable. If index 6 exists, index 5 is kept with
            // the value 32700.
            if (setting.Value != LastSettingMarkerValue)
                return;
            try
            {
                AttemptToRead(communicationHandler,
                              new Setting(setting.Index + 1, SettingFlag.NoAction), moduleAddress);
            }
            catch (SettingUnavailableException)
            {
                // The exception is rebuilt for the original setting, so callers see the index they
                // asked for, not the probed one.
                throw new SettingUnavailableException(setting, moduleAddress);
            }
        }

        private void AttemptToRead(IProductCommunicationHandler communicationHandler, Setting setting, DestinationAddress moduleAddress)
        {
            var parameter = (ushort)setting.Index;
            var message = new GetEeParameterMessage(moduleAddress, SourceAddress.Service_PC,
                                                    parameter);
            var response = communicationHandler.Send(message, typeof(GetEeParameterResponse), 600, 5) as GetEeParameterResponse;
            // Both checks run before any field is assigned, so a rejected response leaves the
            // setting's value, limits and default untouched.
            if (response.Parameter == NotExistingSettingIndex)
                throw new SettingUnavailableException(setting, moduleAddress);
            if (response.Parameter != parameter)
                throw new WrongSettingException(parameter, response.Parameter, moduleAddress);
            setting.DefaultValue = response.DefaultValue;
            setting.MinValue = response.MinValue;
            setting.MaxValue = response.MaxValue;
            setting.Value = response.Value;
        }

        private void AttemptToWrite(IProductCommunicationHandler communicationHandler, Setting setting, DestinationAddress moduleAddress)
        {
            var parameter = (ushort)setting.Index;
            // The int is cast to ushort without a range check. A value outside 0–65535 wraps, so
            // 70000 is sent as 4464, and the read-back is compared with 4464.
            var value = (ushort)setting.Value;
            var message = new SetEeParameterMessage(moduleAddress, SourceAddress.Service_PC, parameter,
                                                    value);
            // The set response is not inspected. Success is judged only by the read-back that
            // follows.
            communicationHandler.Send(message, typeof(SetEeParameterResponse), 600, 5);
            // Overwrites setting.Value, limits and default with the module's current data, which
            // is why Write restores the requested value before each retry.
            AttemptToRead(communicationHandler, setting, moduleAddress);
            if (setting.Value != value)
                throw new SettingValueException(setting, moduleAddress, value);
        }
    }
}
