/*
 * Reads the socket handle from a close-socket reply. The handle is the single byte at index 2, so
 * it is always in the range 0 to 255.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valtabex.Message.WifiModule
{
    [Obsolete("This class is deprecated. The feature is no longer supported.")]
    public class CloseSocketResponseMessage : WifiModuleResponseMessage
    {
        const int SocketHandleIndex = 2;

        /// <summary>
        /// The constructor is private, so instances come only from ParseMessage.
        /// </summary>
        CloseSocketResponseMessage(int socketHandle)
        {
            SocketHandle = socketHandle;
        }

        public int SocketHandle { get; private set; }

        internal static WifiModuleResponseMessage ParseMessage(IEnumerable<byte> message)
        {
            // A reply shorter than three bytes makes ElementAt throw ArgumentOutOfRangeException.
            int receivedBytes = message.ElementAt(SocketHandleIndex);

            return new CloseSocketResponseMessage(receivedBytes);
        }
    }
}
