/*
 * Asks the bootloader handler to bring the basic hand control into firmware mode. If the reported
 * mode is anything else, the first hand control module in the product gets a missing-firmware
 * error. Link association always follows.
 */
using System;
using System.Collections.Generic;
using Valtabex.Core.Enums;
using Valtabex.Core.Modules.ThirdGen.HandControl;
using Valtabex.Core.ModuleHandler.ThirdGen.Bootloader;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Identification.States.ThirdGen
{
    internal class PutHandControlIntoFirmware : IdentificationState
    {
        public override IReadOnlyList<IdentificationState> PossibleNextStates => new List<IdentificationState>()
        {
            new AssociateThirdGenLink(),
        };

        protected override Type RunAndGetTypeOfNext()
        {
            if (ThirdGenBootloaderHandler.GoToFirmware(DestinationAddress.Basic_Hand_Control, Context.Link) != ThirdGenModuleMode.Firmware)
            {
                // Indexing [0] relies on at least one hand control having been added by
                // CheckHandControlPresence.
                Context.Product.GetAllModules<HandControl>()[0].AddError(new ModuleErrors.ThirdGen.ThirdGenMissingFirmwareError());
            }

            return typeof(AssociateThirdGenLink);
        }
    }
}
