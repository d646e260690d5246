/*
 * Network type whose only member is 1, so a default value of 0 matches no member.
 */
namespace Valtabex.Message.Enums
{
    public enum WifiNetworkType
    {
        Infrastructure = 1
    }
}
