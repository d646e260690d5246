/*
 * Checks for the leader comm module through CheckBusModulePresenceBase with a fresh
 * LeaderCommModule. Identification then always continues with the follower comm module check.
 */
using System;
using System.Collections.Generic;
using Valtabex.Core.Modules.ThirdGen.Communication;

namespace Valtabex.Core.Identification.States.ThirdGen
{
    internal class CheckLeaderCommModulePresence : CheckBusModulePresenceBase
    {
        public CheckLeaderCommModulePresence()
            : base(new LeaderCommModule())
        {
        }

        public override IReadOnlyList<IdentificationState> PossibleNextStates => new List<IdentificationState>()
        {
            new CheckFollowerCommModulePresence(),
        };

        protected override Type GetTypeOfNext()
        {
            return typeof(CheckFollowerCommModulePresence);
        }
    }
}
