/*
 * The roles a hoist can take: leader or follower.
 */
namespace Valtabex.Core.Enums
{
    public enum HoistRole
    {
        LeaderHoist,
        FollowerHoist
    }
}
