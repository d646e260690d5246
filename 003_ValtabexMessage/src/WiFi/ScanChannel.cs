/*
 * Scan channel choices where 0 means all channels and every other value is a channel index within
 * its band.
 */
namespace Valtabex.Message.Enums
{
    public enum ScanChannel
    {
        AllChannels = 0,

        /// <summary>
        /// 2.4 GHz channels take their own numbers, from Band24GHzChannel1 at 1 to
        /// Band24GHzChannel13 at 13.
        /// </summary>
        Band24GHzChannel1,
        Band24GHzChannel2,
        Band24GHzChannel3,
        Band24GHzChannel4,
        Band24GHzChannel5,
        Band24GHzChannel6,
        Band24GHzChannel7,
        Band24GHzChannel8,
        Band24GHzChannel9,
        Band24GHzChannel10,
        Band24GHzChannel11,
        Band24GHzChannel12,
        Band24GHzChannel13,

        /// <summary>
        /// 5 GHz numbering restarts at 1, so Band5GHzChannel36 equals Band24GHzChannel1. Channels
        /// 36 to 48 take 1 to 4, and 149 to 165 take 20 to 24, so a value alone does not tell the
        /// band.
        /// </summary>
        Band5GHzChannel36 = 1,
        Band5GHzChannel40,
        Band5GHzChannel44,
        Band5GHzChannel48,
        Band5GHzChannel149 = 20,
        Band5GHzChannel153,
        Band5GHzChannel157,
        Band5GHzChannel161,
        Band5GHzChannel165
    }
}
