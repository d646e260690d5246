using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    /// <summary>
    /// Response carrying the selected EAP method as one payload byte. The creation constructor
    /// writes the byte and the parsing constructor reads it back from the same position.
    /// </summary>
    public class GetWifiEapMethodResponse : Message
    {
        #region Communication
        /// <summary>Initializes a new instance of the <see cref="GetWifiEapMethodResponse"/> class for message creation</summary>
        public GetWifiEapMethodResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, WifiEapMethod MethodType) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataArrayCreator dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_WIFI_EAP_METHOD, TelegramType);
            // The cast keeps only the low byte of the enum value, so only values 0 to 255 survive
            // a round trip.
            dataArray.AddByte((byte)MethodType);
            this.MethodType = MethodType;

            DataBytes = dataArray.DataBytes;

            CreateMessage();
        }

        /// <summary>Initializes a new instance of the <see cref="GetWifiEapMethodResponse"/> class for message parsing</summary>
        public GetWifiEapMethodResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            // The as cast gives null unless dataBytes is a List<byte>.
            DataBytes = dataBytes as List<byte>;
            DataArrayConsumer dataArray = new DataArrayConsumer(DataBytes, TelegramType);
            // Any byte converts to WifiEapMethod, including values with no named member.
            MethodType = (WifiEapMethod)dataArray.GetByte();
        }
        #endregion

        #region properties

        public WifiEapMethod MethodType { get; }

        #endregion

        #region Logging
        /// <summary>Implicitly converts the value of this instance to a <see cref="System.String" />.</summary>
        public override string ToString()
        {
            return base.ToString() + ", " + $"MethodType: {MethodType}";
        }
        #endregion
    }
}
