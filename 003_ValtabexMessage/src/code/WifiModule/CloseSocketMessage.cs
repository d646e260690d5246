/*
 * Builds the ASCII command that closes a module socket by its handle, written in decimal. For
 * example, handle 3 becomes "at+rsi_cls=3" followed by CR LF.
 */
using System;
using System.Text;

namespace Valtabex.Message.WifiModule
{
    [Obsolete("This class is deprecated. The feature is no longer supported.")]
    public class CloseSocketMessage : WifiModuleMessage
    {
        private const string FormatString = "at+rsi_cls={0}\r\n";

        public CloseSocketMessage(int socketHandle)
        {
            SocketHandle = socketHandle;
        }

        public int SocketHandle { get; private set; }

        internal override byte[] CreateMessage()
        {
            // The handle is formatted as a plain integer, so a negative handle would be sent with
            // a minus sign.
            return Encoding.ASCII.GetBytes(string.Format(FormatString, SocketHandle));
        }
    }
}
