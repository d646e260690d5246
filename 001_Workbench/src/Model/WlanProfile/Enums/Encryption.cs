/*
 * Lists four encryption choices, from none through AES, for WLAN profiles.
 */
namespace Workbench.Model.WlanProfile.Enums
{
    public enum Encryption
    {
        none,
        WEP,
        TKIP,
        AES
    }
}
