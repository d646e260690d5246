/*
 * EAP authentication methods; NONE uses 0xFF (255), apart from 0 to 2.
 */
namespace Valtabex.Message.Enums
{
    public enum EapMethod
    {
        TLS  = 0,
        TTLS = 1,
        PEAP = 2,
        NONE = 0xFF,
    }
}
