/*
 * Brings the leader motorsafety 1 back into firmware mode once the bus module scan has finished,
 * or after a failed switch to transparent mode. On success, the firmware-type check and then
 * CheckConfiguration follow. On failure, the module gets a missing-firmware error and
 * configuration is skipped. A present hand control is then returned to firmware first; otherwise
 * link association follows directly.
 */
using System;
using System.Collections.Generic;
using Valtabex.Core.ModuleErrors.ThirdGen;
using Valtabex.Core.Enums;
using Valtabex.Core.Modules.ThirdGen;
using Valtabex.Core.Modules.ThirdGen.HandControl;
using Valtabex.Core.ModuleHandler.ThirdGen.Bootloader;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Identification.States.ThirdGen
{
    internal class PutLeaderMotorsafety1IntoFirmware : IdentificationState
    {
        public override IReadOnlyList<IdentificationState> PossibleNextStates => new List<IdentificationState>()
        {
            new CheckLeaderMotorsafety1FirmwareType(),
            new AssociateThirdGenLink(),
            new PutHandControlIntoFirmware(),
        };

        protected override Type RunAndGetTypeOfNext()
        {
            if (ThirdGenBootloaderHandler.GoToFirmware(DestinationAddress.Master_MS1, Context.Link) != ThirdGenModuleMode.Firmware)
            {
                Context.Product.GetModule<LeaderMotorsafety1>().AddError(new ThirdGenMissingFirmwareError());

                // Count is used so the absence of a hand control is tested without requiring one.
                if (Context.Product.GetAllModules<HandControl>().Count > 0)
                {
                    return typeof(PutHandControlIntoFirmware);
                }
                else
                {
                    return typeof(AssociateThirdGenLink);
                }
            }

            return typeof(CheckLeaderMotorsafety1FirmwareType);
        }
    }
}
