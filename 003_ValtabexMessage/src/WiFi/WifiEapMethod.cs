/*
 * One-byte EAP methods TLS, TTLS and PEAP at 0 to 2, with NONE at 255.
 */
namespace Valtabex.Message.Enums
{
    public enum WifiEapMethod : byte
    {
        EAP_TLS = 0,
        EAP_TTLS,
        EAP_PEAP,
        EAP_NONE = 255
    }
}
