/*
 * Selects manual or DHCP addressing, with explicit values 0 and 1.
 */
namespace Valtabex.Message.Enums
{
    public enum DhcpMode
    {
        Manual = 0,
        Dhcp = 1
    }
}
