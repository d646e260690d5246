/*
 * DNS on or off; Disabled is 0, so it is the default.
 */
namespace Valtabex.Message.Enums
{
    public enum DnsMode
    {
        Enabled  = 1,
        Disabled = 0
    }
}
