/*
 * WiFi area: Undefined is 0, EU is 1 and US is 2.
 */
namespace Valtabex.Message.Enums
{
    public enum WifiArea
    {
        Undefined = 0,
        EU = 1,
        US = 2
    }
}
