/*
 * Checks for the follower motorsafety 1 through CheckBusModulePresenceBase with a fresh
 * FollowerMotorsafety1. GetTypeOfNext always continues with the follower motorsafety 2 check,
 * whatever the result.
 */
using System;
using System.Collections.Generic;
using Valtabex.Core.Modules.ThirdGen;

namespace Valtabex.Core.Identification.States.ThirdGen
{
    internal class CheckFollowerMotorsafety1Presence : CheckBusModulePresenceBase
    {
        public CheckFollowerMotorsafety1Presence()
            : base(new FollowerMotorsafety1())
        {
        }

        public override IReadOnlyList<IdentificationState> PossibleNextStates => new List<IdentificationState>()
        {
            new CheckFollowerMotorsafety2Presence(),
        };

        protected override Type GetTypeOfNext()
        {
            return typeof(CheckFollowerMotorsafety2Presence);
        }
    }
}
