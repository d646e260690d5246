/*
 * WEP authentication mode: open is 0 and shared is 1.
 */
namespace Valtabex.Message.Enums
{
    public enum WepAuthMode
    {
        OpenWepAuthentication = 0,
        SharedWepAuthentication
    }
}
