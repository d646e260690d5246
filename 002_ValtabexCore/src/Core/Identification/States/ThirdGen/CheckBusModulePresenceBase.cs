/*
 * Shared presence check for one ThirdGen bus module, with the module instance and the next state
 * supplied by the subclass. It sends a status telegram; no answer leaves the module out of the
 * product. An answering module is added, switched to firmware through the bootloader handler if
 * needed, and checked against its expected software type, gaining an error or flag on mismatch.
 * Every path ends in GetTypeOfNext, so presence or absence does not change the route through the
 * tree.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Exceptions.Identification;
using Valtabex.Core.Extensions.Versions;
using Valtabex.Core.ModuleErrors.ThirdGen;
using Valtabex.Core.ModuleFlags.ThirdGen;
using Valtabex.Core.ModuleHandler.ThirdGen.Bootloader;
using Valtabex.Core.ModuleHandler.ThirdGen.Requests;
using Valtabex.Core.Modules.ThirdGen;
using Valtabex.Core.Modules.ThirdGen.HandControl;
using Valtabex.Core.Model;
using Valtabex.Message.Enums;
using Valtabex.Message.Exceptions;
using Valtabex.Message.Hoist.ThirdGen;

using System;

namespace Valtabex.Core.Identification.States.ThirdGen
{
    internal abstract class CheckBusModulePresenceBase : IdentificationState
    {
        /// <summary>
        /// Added to the product only when it answers, and receives any errors or flags found here.
        /// </summary>
        private readonly ThirdGenModule moduleToCheckFor;

        public CheckBusModulePresenceBase(ThirdGenModule module)
        {
            this.moduleToCheckFor = module;
        }

        protected override Type RunAndGetTypeOfNext()
        {
            var request = new StatusTelegramMessage(this.moduleToCheckFor.Address)
                .SetTime(100);

            StatusTelegramMessage response = null;

            try
            {
                response = ThirdGenRequestHandler
                    .Send(request, this.Context.Link)
                    as StatusTelegramMessage;

                // The cached version comes from the first reply and is not updated after a switch
                // to firmware.
                this.moduleToCheckFor.cachedFirmwareVersion = response.Version;
            }
            catch (NoResponseException)
            {
                // A missing module is simply not added; the walk continues.
                return this.GetTypeOfNext();
            }

            // Added before the firmware check, so a module stuck outside firmware still appears,
            // with an error.
            this.Context.Product.AddModule(this.moduleToCheckFor);

            if (response.State != ModuleState.Firmware)
            {
                var result = ThirdGenBootloaderHandler
                    .GoToFirmware(this.moduleToCheckFor.Address, this.Context.Link);

                if (result != ThirdGenModuleMode.Firmware)
                {
                    // AssociateThirdGenLink looks for this error on the main motorsafety.
                    this.moduleToCheckFor.AddError(
                        new ThirdGenMissingFirmwareError());

                    return this.GetTypeOfNext();
                }

                // Re-queried so the software type is read from firmware. A NoResponseException
                // here is outside the try and ends the run as UnexpectedError.
                response = ThirdGenRequestHandler
                    .Send(request, this.Context.Link)
                    as StatusTelegramMessage;
            }

            var expectedSoftwareType =
                this.moduleToCheckFor.DefaultSoftwareType;

            var foundSoftwareType =
                response.Version.GetSoftwareType();

            if (foundSoftwareType != expectedSoftwareType)
            {
                // LegacyCommunication where Communication is expected only sets a flag; any other
                // mismatch is an error.
                if (foundSoftwareType == ThirdGenSoftwareType.LegacyCommunication &&
                    expectedSoftwareType == ThirdGenSoftwareType.Communication)
                {
                    this.moduleToCheckFor.AddFlag(
                        new LegacyCommModuleFlag());
                }
                else
                {
                    this.moduleToCheckFor.AddError(
                        new ThirdGenWrongFirmwareError(expectedSoftwareType, foundSoftwareType));
                }
            }

            return this.GetTypeOfNext();
        }

        /// <summary>
        /// Next state chosen by the subclass, whatever this check found.
        /// </summary>
        protected abstract Type GetTypeOfNext();
    }
}
