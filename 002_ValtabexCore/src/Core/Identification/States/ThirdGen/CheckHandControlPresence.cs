/*
 * Probes the basic hand control address with a status telegram and, if it answers, adds a
 * HandControlV1 or HandControlV2 module to the product. No answer leads straight to the leader
 * motorsafety 1 check. An answer during full identification first leads to putting the hand
 * control into transparent bootloader mode; otherwise it too goes to the leader motorsafety 1
 * check.
 */
using System;
using System.Collections.Generic;
using Valtabex.Core.Enums;
using Valtabex.Core.Extensions.Versions;
using Valtabex.Core.Modules.ThirdGen.HandControl;
using Valtabex.Message.Enums;
using Valtabex.Message.Exceptions;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.ThirdGen;

namespace Valtabex.Core.Identification.States.ThirdGen
{
    internal class CheckHandControlPresence : IdentificationState
    {
        public override IReadOnlyList<IdentificationState> PossibleNextStates => new List<IdentificationState>()
        {
            new CheckLeaderMotorsafety1Presence(),
            new PutHandControlIntoTransparent(),
        };

        protected override Type RunAndGetTypeOfNext()
        {
            var message = new StatusTelegramMessage(DestinationAddress.Basic_Hand_Control).SetTime(300).SetAttempts(2);
            // Only a NoResponseException, raised after the allowed attempts, counts as "no hand
            // control"; any other exception propagates out of the state.
            try
            {
                var statusResponse = Context.Link.Send(message) as StatusTelegramMessage;

                // Bootloader and firmware versions are classified by different checks, so the mode
                // is tested first. Any version not recognised as V2 in either mode defaults to V1.
                if (statusResponse.Version.IsBootloader())
                {
                    if (statusResponse.Version.IsHandControlV2BootloaderVersion())
                    {
                        Context.Product.AddModule(new HandControlV2());
                    }
                    else
                    {
                        Context.Product.AddModule(new HandControlV1());
                    }
                }
                else
                {
                    if (statusResponse.Version.IsHandControlV2FirmwareVersion())
                    {
                        Context.Product.AddModule(new HandControlV2());
                    }
                    else
                    {
                        Context.Product.AddModule(new HandControlV1());
                    }
                }
            }
            catch (NoResponseException)
            {
                return typeof(CheckLeaderMotorsafety1Presence);
            }

            if (Context.IdentificationType == IdentificationType.Full)
            {
                return typeof(PutHandControlIntoTransparent);
            }

            return typeof(CheckLeaderMotorsafety1Presence);
        }
    }
}
