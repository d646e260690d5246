using System;

namespace Valtabex.Core.Enums
{
    [Flags()]
    public enum SystemId
    {
        None = 0x00,
        LeaderMotorsafety1 = 0x00000001,          // Leader motorsafety(s) ID
        LeaderMotorsafety2 = 0x00000002,          // Leader motorsafety(s) ID
        FollowerMotorsafety1 = 0x00000004,        // Follower motorsafety(s) ID
        FollowerMotorsafety2 = 0x00000008,        // Follower motorsafety(s) ID
        LeaderCommModule = 0x08000000,            // Leader comm. module ID
        FollowerCommModule = 0x10000000,          // Follower comm. module ID
        LeaderAuxModule = 0x00000040,             // Leader Aux module ID
        FollowerAuxModule = 0x00000080,           // Follower Aux module ID
        LeaderAuxModuleForGH1F = 0x00001000,      // Leader Aux module - GH1F
        DebugModule = 0x20000000,                 // Debug
    }
}
