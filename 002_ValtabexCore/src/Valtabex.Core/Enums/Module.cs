/*
 * Names each module by a code running without gaps from 0 to 23. Most modules come as leader and
 * follower pairs: motor safety, aux, comm, Mpc and Md boards. Hand controls, floor-lifter boards,
 * WiFi and a simple controller fill the remaining codes.
 */
namespace Valtabex.Core.Enums
{
    public enum ModuleType
    {
        LeaderMotorsafety1 = 0,
        LeaderMotorsafety2 = 1,
        FollowerMotorsafety1 = 2,
        FollowerMotorsafety2 = 3,
        LeaderAuxModule = 4,
        LeaderCommModule = 5,
        FollowerCommModule = 6,
        HandControlV1 = 7,
        HandControlV2 = 8,
        FloorLifterAuxModule = 9,
        FloorLifterMotorsafety = 10,
        FollowerAuxModule = 11,
        LeaderMpcAdvanced = 12,
        LeaderMpcBasic = 13,
        FollowerMpcAdvanced = 14,
        FollowerMpcBasic = 15,
        LeaderMdAdvanced1 = 16,
        LeaderMdAdvanced2 = 17,
        LeaderMdBasic = 18,
        FollowerMdAdvanced1 = 19,
        FollowerMdAdvanced2 = 20,
        FollowerMdBasic = 21,
        WiFi = 22,
        SimpleController = 23
    }
}
