/*
 * Probes the leader motorsafety 1 address with a status telegram. With no response, it skips every
 * motorsafety step and goes to putting the hand control into firmware. Otherwise it adds a
 * LeaderMotorsafety1. Full identification then switches that module to transparent mode so the bus
 * modules can be scanned; other identification types branch on the module's reported state.
 */
using System;
using System.Collections.Generic;
using Valtabex.Core.Enums;
using Valtabex.Core.Modules.ThirdGen;
using Valtabex.Message.Enums;
using Valtabex.Message.Exceptions;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.ThirdGen;

namespace Valtabex.Core.Identification.States.ThirdGen
{
    internal class CheckLeaderMotorsafety1Presence : IdentificationState
    {
        public override IReadOnlyList<IdentificationState> PossibleNextStates => new List<IdentificationState>()
        {
            new CheckLeaderMotorsafety1FirmwareType(),
            new PutLeaderMotorsafety1IntoTransparent(),
            new AssociateThirdGenLink(),
            new PutHandControlIntoFirmware(),
        };

        protected override Type RunAndGetTypeOfNext()
        {
            var message = new StatusTelegramMessage(DestinationAddress.Master_MS1).SetTime(100);
            StatusTelegramMessage response = null;

            try
            {
                response = Context.Link.Send(message) as StatusTelegramMessage;
            }
            catch (NoResponseException)
            {
                return typeof(PutHandControlIntoFirmware);
            }

            Context.Product.AddModule(new LeaderMotorsafety1());

            if (Context.IdentificationType == IdentificationType.Full)
            {
                return typeof(PutLeaderMotorsafety1IntoTransparent);
            }

            // On non-full identification, a module that is not in firmware state skips both the
            // firmware-type check and CheckConfiguration and goes directly to link association.
            if (response.State == ModuleState.Firmware)
            {
                return typeof(CheckLeaderMotorsafety1FirmwareType);
            }
            else
            {
                return typeof(AssociateThirdGenLink);
            }
        }
    }
}
