/*
 * Switches the leader motorsafety 1 into transparent bootloader mode and, on success, starts the
 * chain of bus module presence checks with leader motorsafety 2. If another mode is reported, the
 * module gets a bootloader error and the whole scan is skipped by going straight to putting it
 * back into firmware. That path still reaches the firmware-type and configuration checks.
 */
using System;
using System.Collections.Generic;
using Valtabex.Core.Enums;
using Valtabex.Core.ModuleErrors.ThirdGen;
using Valtabex.Core.Modules.ThirdGen;
using Valtabex.Core.ModuleHandler.ThirdGen.Bootloader;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Identification.States.ThirdGen
{
    internal class PutLeaderMotorsafety1IntoTransparent : IdentificationState
    {
        public override IReadOnlyList<IdentificationState> PossibleNextStates => new List<IdentificationState>()
        {
            new CheckLeaderMotorsafety2Presence(),
            new PutLeaderMotorsafety1IntoFirmware(),
        };

        protected override Type RunAndGetTypeOfNext()
        {
            ThirdGenModuleMode mode = ThirdGenBootloaderHandler.GoToBootloaderTransparent(DestinationAddress.Master_MS1, Context.Link);

            if (mode != ThirdGenModuleMode.BootloaderTransparent)
            {
                Context.Product.GetModule<LeaderMotorsafety1>().AddError(new ThirdGenBootloaderError());
                return typeof(PutLeaderMotorsafety1IntoFirmware);
            }

            return typeof(CheckLeaderMotorsafety2Presence);
        }
    }
}
