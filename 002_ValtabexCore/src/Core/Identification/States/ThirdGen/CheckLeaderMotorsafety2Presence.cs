/*
 * Identification step that passes a LeaderMotorsafety2 module to the shared presence-check base
 * and names CheckFollowerMotorsafety1Presence as the only state that can follow.
 */
using System;
using System.Collections.Generic;
using Valtabex.Core.Modules.ThirdGen;

namespace Valtabex.Core.Identification.States.ThirdGen
{
    internal class CheckLeaderMotorsafety2Presence : CheckBusModulePresenceBase
    {
        public CheckLeaderMotorsafety2Presence()
            : base(new LeaderMotorsafety2())
        {
        }

        /// <summary>
        /// Builds a new list on each read; its single entry matches the type returned by
        /// GetTypeOfNext.
        /// </summary>
        public override IReadOnlyList<IdentificationState> PossibleNextStates => new List<IdentificationState>()
        {
            new CheckFollowerMotorsafety1Presence(),
        };

        protected override Type GetTypeOfNext()
        {
            return typeof(CheckFollowerMotorsafety1Presence);
        }
    }
}
