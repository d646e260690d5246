/*
 * Compares the software type derived from the leader motorsafety 1's status telegram version with
 * the module's default software type. When they differ, it records a wrong-firmware error holding
 * both types. The state always continues to CheckConfiguration.
 */
using System;
using System.Collections.Generic;
using Valtabex.Core.Extensions.Versions;
using Valtabex.Core.Modules.ThirdGen;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.ThirdGen;

namespace Valtabex.Core.Identification.States.ThirdGen
{
    internal class CheckLeaderMotorsafety1FirmwareType : IdentificationState
    {
        public override IReadOnlyList<IdentificationState> PossibleNextStates => new List<IdentificationState>()
        {
            new CheckConfiguration(),
        };

        protected override Type RunAndGetTypeOfNext()
        {
            // This requires the leader motorsafety 1 to be in the product already;
            // CheckLeaderMotorsafety1Presence adds it before any path reaches this state.
            LeaderMotorsafety1 module = Context.Product.GetModule<LeaderMotorsafety1>();
            var message = new StatusTelegramMessage(module.Address);
            StatusTelegramMessage response = Context.Link.Send(message) as StatusTelegramMessage;
            Enums.ThirdGenSoftwareType type1 = module.DefaultSoftwareType;
            Enums.ThirdGenSoftwareType type2 = response.Version.GetSoftwareType();

            if (type2 != type1)
            {
                module.AddError(new ModuleErrors.ThirdGen.ThirdGenWrongFirmwareError(type1, type2));
            }

            return typeof(CheckConfiguration);
        }
    }
}
