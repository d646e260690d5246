using System.Runtime.Serialization;
using Valtabex.Message.Enums;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Empty placeholder answer for a MESS_LOG_LIFT received over the WiFi channel; it carries no data.
    /// </summary>
    [DataContract]
    public class WifiResponseFakeLog : WifiMessage
    {
        private WifiResponseFakeLog()
            : base(DestinationAddress.Broadcast, SourceAddress.None)
        {
        }

        public override string ToString() => $"{base.ToString()}, MessageType: {MessageType.MESS_LOG_LIFT} (no data)";

        internal static WifiMessage ParseMessage() => new WifiResponseFakeLog();
    }
}
