/*
 * Checks for the follower comm module through CheckBusModulePresenceBase with a fresh
 * FollowerCommModule. Whatever the outcome, identification then moves on to the leader aux module
 * check.
 */
using System;
using System.Collections.Generic;
using Valtabex.Core.Modules.ThirdGen.Communication;

namespace Valtabex.Core.Identification.States.ThirdGen
{
    internal class CheckFollowerCommModulePresence : CheckBusModulePresenceBase
    {
        public CheckFollowerCommModulePresence()
            : base(new FollowerCommModule())
        {
        }

        public override IReadOnlyList<IdentificationState> PossibleNextStates => new List<IdentificationState>()
        {
            new CheckLeaderAuxModulePresence(),
        };

        protected override Type GetTypeOfNext()
        {
            return typeof(CheckLeaderAuxModulePresence);
        }
    }
}
