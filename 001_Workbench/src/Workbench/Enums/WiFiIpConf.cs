/*
 * Selects DHCP or static IP setup; Dhcp is value 0, the default.
 */
namespace Workbench.Enums
{
    public enum WiFiIpConf
    {
        Dhcp,
        Static
    }
}
