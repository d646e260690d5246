/*
 * Switches the basic hand control into transparent bootloader mode and, on success, continues with
 * the leader motorsafety 1 check. If any other mode is reported, the hand control gets a
 * bootloader error and identification jumps straight to link association, so no motorsafety or bus
 * module is probed.
 */
using System;
using System.Collections.Generic;
using Valtabex.Core.Enums;
using Valtabex.Core.ModuleErrors.ThirdGen;
using Valtabex.Core.Modules.ThirdGen.HandControl;
using Valtabex.Core.ModuleHandler.ThirdGen.Bootloader;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Identification.States.ThirdGen
{
    internal class PutHandControlIntoTransparent : IdentificationState
    {
        public override IReadOnlyList<IdentificationState> PossibleNextStates => new List<IdentificationState>()
        {
            new CheckLeaderMotorsafety1Presence(),
            new AssociateThirdGenLink(),
        };

        protected override Type RunAndGetTypeOfNext()
        {
            ThirdGenModuleMode mode = ThirdGenBootloaderHandler.GoToBootloaderTransparent(DestinationAddress.Basic_Hand_Control, Context.Link);

            if (mode != ThirdGenModuleMode.BootloaderTransparent)
            {
                Context.Product.GetModule<HandControl>().AddError(new ThirdGenBootloaderError());
                return typeof(AssociateThirdGenLink);
            }

            return typeof(CheckLeaderMotorsafety1Presence);
        }
    }
}
