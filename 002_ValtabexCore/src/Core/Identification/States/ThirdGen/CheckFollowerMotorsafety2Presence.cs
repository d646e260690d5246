/*
 * Checks for the follower motorsafety 2 through CheckBusModulePresenceBase with a fresh
 * FollowerMotorsafety2. Identification then always continues with the leader comm module check.
 */
using System;
using System.Collections.Generic;
using Valtabex.Core.Modules.ThirdGen;

namespace Valtabex.Core.Identification.States.ThirdGen
{
    internal class CheckFollowerMotorsafety2Presence : CheckBusModulePresenceBase
    {
        public CheckFollowerMotorsafety2Presence()
            : base(new FollowerMotorsafety2())
        {
        }

        public override IReadOnlyList<IdentificationState> PossibleNextStates => new List<IdentificationState>()
        {
            new CheckLeaderCommModulePresence(),
        };

        protected override Type GetTypeOfNext()
        {
            return typeof(CheckLeaderCommModulePresence);
        }
    }
}
