/*
 * Checks for the follower aux module by handing a fresh FollowerAuxModule to
 * CheckBusModulePresenceBase. It is the last bus presence check in the chain, and it always
 * continues by putting the leader motorsafety 1 back into firmware.
 */
using System;
using System.Collections.Generic;
using Valtabex.Core.Modules.ThirdGen.AuxModule;

namespace Valtabex.Core.Identification.States.ThirdGen
{
    internal class CheckFollowerAuxModulePresence : CheckBusModulePresenceBase
    {
        public CheckFollowerAuxModulePresence()
            : base(new FollowerAuxModule())
        {
        }

        public override IReadOnlyList<IdentificationState> PossibleNextStates => new List<IdentificationState>()
        {
            new PutLeaderMotorsafety1IntoFirmware(),
        };

        protected override Type GetTypeOfNext()
        {
            return typeof(PutLeaderMotorsafety1IntoFirmware);
        }
    }
}
