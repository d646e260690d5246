/*
 * Builds the ASCII command that selects the WiFi band. The enum's numeric value is written in
 * decimal, so a band whose value is 1 becomes "at+rsi_band=1" followed by CR LF.
 */
using System;
using System.Text;
using Valtabex.Message.Enums;

namespace Valtabex.Message.WifiModule
{
    [Obsolete("This class is deprecated. The feature is no longer supported.")]
    public class BandMessage : WifiModuleMessage
    {
        const string FormatString = "at+rsi_band={0}\r\n";

        public BandMessage(WifiBand wifiBand)
        {
            WifiBand = wifiBand;
        }

        public WifiBand WifiBand { get; private set; }

        internal override byte[] CreateMessage()
        {
            // Casting to byte writes the number and not the enum's name.
            return Encoding.ASCII.GetBytes(string.Format(FormatString, (byte) WifiBand));
        }
    }
}
