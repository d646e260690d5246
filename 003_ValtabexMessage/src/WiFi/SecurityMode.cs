/*
 * Security modes run from open at 0 to WPA2 enterprise at 5, with Unknown set apart at 255.
 */
namespace Valtabex.Message.Enums
{
    public enum SecurityMode
    {
        Open = 0,
        Wpa = 1,
        Wpa2 = 2,
        Wep = 3,
        WpaEnterprise = 4,
        Wpa2Enterprise = 5,

        Unknown = 255
    }
}
