/*
 * Tells whether a WLAN key is a network key or a passphrase.
 */
namespace Workbench.Model.WlanProfile.Enums
{
    public enum KeyType
    {
        networkKey,
        passPhrase
    }
}
