using System.Collections.Generic;
using System.Runtime.Serialization;
using Valtabex.Message.Hoist.SharedThirdGenMpc;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Answer to MESS_GET_HOIST_SERIAL received over the WiFi channel: the serial number
    /// of the hoist, taken from the <see cref="GetHoistSerialResponse"/>.
    /// </summary>
    [DataContract]
    public class WifiResponseSerial : WifiMessage
    {
        private WifiResponseSerial(Hoist.Message first, string serialNo)
            : base(first.DestinationAddress, first.SourceAddress)
        {
            TelegramType = first.TelegramType;
            SerialNo = serialNo;
        }

        /// <summary>
        /// Serial number of the hoist.
        /// </summary>
        public string SerialNo { get; }

        public override string ToString() => $"{base.ToString()}, SerialNo: {SerialNo}";

        internal static WifiMessage ParseMessage(List<Hoist.Message> messages)
        {
            var message = (GetHoistSerialResponse)messages[0];
            return new WifiResponseSerial(message, message.SerialNo);
        }
    }
}
