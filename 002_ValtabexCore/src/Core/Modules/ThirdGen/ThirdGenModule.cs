/*
 * Base class for modules reached at a destination address over the product's link. It keeps at
 * most one flag per concrete flag type and uploads firmware by sending the optional preloader
 * image first and then the main image. System actions such as restart or bootloader entry are
 * confirmed by polling a status telegram afterwards. Serial numbers, EEPROM counters and
 * parameters are written and then read back, and a mismatch is thrown as an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Model;
using Valtabex.Core.Exceptions.ThirdGen.ModuleSettings;
using Valtabex.Core.Exceptions.ThirdGen;
using Valtabex.Core.ModuleFlags.ThirdGen;
using Valtabex.Message.Enums;
using Valtabex.Core.ModuleHandler.ThirdGen.Settings;
using Setting = Valtabex.Core.ModuleHandler.ThirdGen.Settings.Setting;
using Valtabex.Message.Hoist.SharedThirdGenMpc;
using Valtabex.Message.Hoist.ThirdGen;
using Valtabex.Message.Hoist;
using Valtabex.Core.Enums;
using Valtabex.Core.ModuleHandler.ThirdGen.Firmware;
using Valtabex.Core.ModuleHandler.ThirdGen.Requests;
using Valtabex.Message.Link;

namespace Valtabex.Core.Modules.ThirdGen
{
    public abstract class ThirdGenModule : Model.Module
    {
        /// <summary>
        /// Returned by GetFirmwareVersion in place of a link query when the TransparentLinkOnlyFlag
        /// is present. It stays 0 unless assigned.
        /// </summary>
        internal ushort cachedFirmwareVersion = 0;
        /// <summary>
        /// Keyed by the flag's runtime type, so a second flag of the same concrete type replaces
        /// the first.
        /// </summary>
        private readonly Dictionary<Type, ModuleFlag> flagsContainer;
        /// <summary>
        /// Sentinel that a module puts in the response's parameter field when it lacks the
        /// requested parameter.
        /// </summary>
        internal const ushort NotExistingParameterIndex = 0xFFFF;

        public abstract SystemId SystemIdMask { get; }
        public abstract ThirdGenSoftwareType DefaultSoftwareType { get; }

        public IReadOnlyList<ModuleFlag> Flags
        {
            // Builds a new list on every call, so callers cannot change the container through it.
            get { return new List<ModuleFlag>(flagsContainer.Values); }
        }

        public DestinationAddress Address { get; }
        public Link Link
        {
            // The cast throws InvalidCastException if the product's link is not this Link type.
            get { return (Link)Product.Link; }
        }

        public ThirdGenModule(DestinationAddress address)
        {
            this.Address = address;
            this.flagsContainer = new Dictionary<Type, ModuleFlag>();
        }

        public Model.Module AddFlag(ModuleFlag flag)
        {
            // Keying by GetType() means HasFlag<Base>() will not find a flag registered as a
            // derived type.
            flagsContainer[flag.GetType()] = flag;
            flag.Module = this;
            return this;
        }

        public bool HasAnyFlags()
        {
            return flagsContainer.Count > 0;
        }

        public bool HasFlag<FlagType>() where FlagType : ModuleFlag
        {
            return flagsContainer.ContainsKey(typeof(FlagType));
        }

        public FlagType GetFlag<FlagType>() where FlagType : ModuleFlag
        {
            // Looks up the exact type and throws KeyNotFoundException when it is absent, so check
            // HasFlag first.
            return (FlagType)flagsContainer[typeof(FlagType)];
        }

        public void RemoveFlag<FlagType>() where FlagType : ModuleFlag
        {
            // Does nothing when no flag of that type is stored.
            flagsContainer.Remove(typeof(FlagType));
        }

        /// <summary>
        /// Updates module firmware.
        /// </summary>
        public void UploadFirmware(FirmwareContainer toFirmware, SuperFirmwareVersion fromFirmware ,FirmwareUpgradeEventHandler firmwareUpgradeEventHandler)
        {
            // The cast to double avoids integer division. For example, a preloader of length 1000
            // and firmware of length 3000 give totalWork 4000 and preloaderFraction 0.25.
            var totalWork = (double)toFirmware.Preloader.Length + toFirmware.Firmware.Length;
            var preloaderFraction = toFirmware.Preloader.Length / totalWork;

            // Forwards the upload handler's percentage for the main firmware without scaling.
            UploadProgressEventHandler progressHandler =
                delegate (double progressPercent)
                    {
                        firmwareUpgradeEventHandler?.Invoke(this,
                            new FirmwareUpgradeEventArgs(this, toFirmware.Version, fromFirmware, FirmwareUpgradeStatus.Uploading,
                                progressPercent));
                    };

            UploadProgressEventHandler preloaderProgressHandler =
                delegate (double progressPercent)
                    {

                        // Scales preloader progress into its share of the whole and rounds it to
                        // two decimals. For example, 50 × 0.25 gives 12.5.
                        var firmwareCurrentProgress = Math.Round((progressPercent * preloaderFraction), 2);

                        firmwareUpgradeEventHandler?.Invoke(this,
                            new FirmwareUpgradeEventArgs(this, toFirmware.Version, fromFirmware, FirmwareUpgradeStatus.Uploading,
                                firmwareCurrentProgress));
                    };

            // An empty preloader is skipped and only the main firmware is sent.
            if (toFirmware.Preloader.Length != 0)
            {
                // Maps each index to the entry at that index. Because i is always below the
                // length, the modulo leaves i unchanged.
                var preloaderIndex = Enumerable.Range(0, toFirmware.Preloader.Length).ToArray();
                ThirdGenFirmwareUploadHandler.Upload(
                    Enumerable.Range(0, preloaderIndex.Length).ToDictionary(i => preloaderIndex[i],
                        i => toFirmware.Preloader[i % toFirmware.Preloader.Length]),
                    Address, Link, preloaderProgressHandler);
            }

            // The main image goes out only after the preloader upload call has returned, and it
            // uses the same index-to-entry layout.
            var firmwareIndex = Enumerable.Range(0, toFirmware.Firmware.Length).ToArray();
            ThirdGenFirmwareUploadHandler.Upload(
                Enumerable.Range(0, firmwareIndex.Length).ToDictionary(i => firmwareIndex[i],
                    i => toFirmware.Firmware[i % toFirmware.Firmware.Length]),
                Address, Link, progressHandler);
        }

        /// <summary>
        /// Returns true only if the status read after the action reports the Bootloader state.
        /// </summary>
        public virtual bool EnterBootloader()
        {

            return PerformSystemAction(SystemAction.SystemActionNormalBootloader, true);
        }


        /// <summary>
        /// Returns true only if the module reports the Firmware state after the restart.
        /// </summary>
        public virtual bool ExitBootloader()
        {
            return PerformSystemAction(SystemAction.SystemActionRestart, true);
        }

        /// <summary>
        /// useThirdGenRequester chooses between ThirdGenRequestHandler and a direct Link.Send for
        /// both the action and the status poll. The result is true only for these pairs: default
        /// action or Restart with Firmware, Assert with Error, and NormalBootloader with
        /// Bootloader. Any other action always yields false.
        /// </summary>
        protected bool PerformSystemAction(SystemAction action, bool useThirdGenRequester)
        {
            // The status request uses a time setting of 250 and up to 20 attempts, which gives the
            // module room to come back up after the action.
            RequestMessage actionCmd = new SystemMessage(Address, action).SetAttempts(2);
            RequestMessage getStateMessage = new StatusTelegramMessage(Address).SetTime(250).SetAttempts(20); ;
            try
            {
                if (useThirdGenRequester)
                {
                    ThirdGenRequestHandler.Send(actionCmd, Link);
                }
                else
                {
                    Link.Send(actionCmd);
                }
            }
            catch (Exception exception)
            {
                // A failure while sending the action is only traced, so the method still goes on
                // to poll the state.
                System.Diagnostics.Trace.WriteLine($"Module: {(this.Address)}\r\n" + exception);
            }

            //Some bootloaders might caunter the reset instantly, hence we put a delay here
            Thread.Sleep(500);

            // Exceptions from the status poll are not caught, and the cast throws if the reply is
            // not a status telegram.
            StatusTelegramMessage response =
                useThirdGenRequester
                ? (StatusTelegramMessage)ThirdGenRequestHandler.Send(getStateMessage, Link)
                : (StatusTelegramMessage)Link.Send(getStateMessage);

            if (action == default(SystemAction) && response.State == ModuleState.Firmware)
            {
                return true;
            }
            else if (action == SystemAction.SystemActionRestart && response.State == ModuleState.Firmware)
            {
                return true;
            }
            else if (action == SystemAction.Assert && response.State == ModuleState.Error)
            {
                return true;
            }
            else if (action == SystemAction.SystemActionNormalBootloader && response.State == ModuleState.Bootloader)
            {
                return true;
            }
            return false;
        }

        public override SuperFirmwareVersion GetFirmwareVersion()
        {
            ushort version;

            // Flagged modules are not queried, so this returns whatever value is cached.
            if (this.HasFlag<TransparentLinkOnlyFlag>())
            {
                version = this.cachedFirmwareVersion;
            }
            else
            {
                // "as" yields null for any other reply type, and reading Version then throws
                // NullReferenceException.
                GetVersionResponse response = Link.Send(new GetVersionMessage(Address)) as GetVersionResponse;
                version = response.Version;
            }

            return new SuperFirmwareVersion(version);
        }

        public override SuperFirmwareVersion GetBootloaderVersion()
        {
            return GetBootloaderVersionRaw();
        }

        /// <summary>
        /// The version is taken from the status telegram, using the same polling settings as
        /// PerformSystemAction.
        /// </summary>
        internal SuperFirmwareVersion GetBootloaderVersionRaw()
        {
            StatusTelegramMessage message = (StatusTelegramMessage)Link.Send(
                new StatusTelegramMessage(Address).SetTime(250).SetAttempts(20)
                );
            return new SuperFirmwareVersion(message.Version);
        }

        public virtual string GetSerialNumber()
        {
            RequestMessage msg = new GetSerialMessage(Address);
            // A reply that is not a GetSerialResponse makes this throw NullReferenceException.
            return (Link.Send(msg) as GetSerialResponse).SerialNo;
        }

        /// <summary>
        /// Verification calls the virtual GetSerialNumber, so an override also changes how the
        /// write is checked.
        /// </summary>
        public virtual void SetSerialNumber(string serialNumber)
        {
            RequestMessage msg = new SetSerialMessage(Address, serialNumber);
            Link.Send(msg);
            if (GetSerialNumber() != serialNumber)
            {
                // Carries the set request that was sent so the failing write can be identified.
                throw new ValueWriteException(msg);
            }
        }

        public uint GetCounter(ushort counter)
        {
            RequestMessage req = new GetEeCounterMessage(Address, counter);
            // The counter argument selects which EEPROM counter is read. A mismatched reply type
            // leads to a NullReferenceException.
            return (Link.Send(req) as GetEeCounterResponse).CounterValue;
        }
        protected void SetCounter(ushort counter, uint value)
        {
            RequestMessage msg = new SetEeCounterMessage(Address, counter, value);
            Link.Send(msg);

            // The read-back confirms the write, and the exception reports both the expected and
            // the actual value.
            var actual = GetCounter(counter);

            if (actual != value)
            {
                throw new CounterWriteException(counter, Address, value, actual);
            }
        }

        /// <summary>
        /// D13 request.
        /// </summary>
        /// <returns>Get the value data of the specified parameter. Only one parameter ID are sent in the request.</returns>
        /// <exception cref="Valtabex.Core.Exceptions.ThirdGen.ModuleSettings.WrongSettingException"> If a fault occours gettting the current parameter value. </exception>
        public Setting GetParameter(ushort parameter)
        {
            GetEeParameterMessage req = new GetEeParameterMessage(Address, parameter);

            GetEeParameterResponse response = Link.Send(req) as GetEeParameterResponse;

            // The sentinel check runs before the ID comparison. For example, requesting 5 and
            // getting 0xFFFF throws SettingUnavailableException, while getting 7 throws
            // WrongSettingException.
            if (response.Parameter == NotExistingParameterIndex)
            {
                throw new SettingUnavailableException(parameter, Address);
            }

            if (response.Parameter != parameter)
            {
                throw new WrongSettingException(parameter, response.Parameter, Address);
            }

            // The Setting arguments are ordered value, max, min, default, which is not the order
            // of the response fields.
            return new Setting(parameter, response.Value, response.MaxValue, response.MinValue, response.DefaultValue);
        }

        /// <summary>
        /// D12 request.
        /// </summary>
        public void SetParameter(ushort parameter, ushort value)
        {
            RequestMessage cmd = new SetEeParameterMessage(Address, parameter, value);
            Link.Send(cmd);

            // Reading back through GetParameter means this can also throw
            // SettingUnavailableException or WrongSettingException.
            uint valueRead = GetParameter(parameter).Value;

            if (valueRead != value)
            {
                throw new SettingValueException(parameter, Address, value, valueRead);
            }
        }

        /// <summary>
        /// Sends the same restart action as ExitBootloader, but each can be overridden separately.
        /// </summary>
        public virtual bool Reboot()
        {
            return PerformSystemAction(SystemAction.SystemActionRestart, true);
        }

        public override string GetModulePcbaSerial()
        {
            // Sends its own serial request instead of calling the virtual GetSerialNumber, so
            // overrides of that method do not affect this one.
            RequestMessage msg = new GetSerialMessage(Address);
            return (Link.Send(msg) as GetSerialResponse).SerialNo;
        }
    }
}
