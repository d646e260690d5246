/*
 * Checks for the leader aux module through CheckBusModulePresenceBase with a fresh
 * LeaderAuxModule. Identification then always continues with the follower aux module check.
 */
using System;
using System.Collections.Generic;
using Valtabex.Core.Modules.ThirdGen.AuxModule;

namespace Valtabex.Core.Identification.States.ThirdGen
{
    internal class CheckLeaderAuxModulePresence : CheckBusModulePresenceBase
    {
        public CheckLeaderAuxModulePresence()
            : base(new LeaderAuxModule())
        {
        }

        public override IReadOnlyList<IdentificationState> PossibleNextStates => new List<IdentificationState>()
        {
            new CheckFollowerAuxModulePresence(),
        };

        protected override Type GetTypeOfNext()
        {
            return typeof(CheckFollowerAuxModulePresence);
        }
    }
}
