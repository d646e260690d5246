/*
 * This part of MessageParser cuts fixed leading and trailing bytes from a raw message.
 */
using System.Collections.Generic;
using System.Linq;
using Valtabex.Message.Hoist;

namespace Valtabex.Message.HoistParser
{
    public static partial class MessageParser
    {
        private static IEnumerable<byte> StripMessageBytes(IEnumerable<byte> messageBytes)
        {
            var completeMessage = messageBytes as List<byte> ?? messageBytes.ToList();
            // Drops the first 4 and last 2 bytes, so 10 bytes give indices 4 to 7; fewer than 6
            // bytes throw.
            return completeMessage.GetRange(4, completeMessage.Count() - 3 - 3);
        }
    }
}
