/*
 * Represents the reply to SetHoistSpecialModeMessage, which carries no payload fields. The value
 * constructor runs DataArrayCreator with the shared type string and adds nothing before
 * CreateMessage. The byte constructor stores the received bytes without reading them.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetHoistSpecialModeResponse : Message
    {
        public SetHoistSpecialModeResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArray = new DataArrayCreator((MessageType)ushort.Parse("004E20", System.Globalization.NumberStyles.HexNumber), TelegramType);


            DataBytes = dataArray.DataBytes;
            CreateMessage();
        }

        public SetHoistSpecialModeResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
        }

        public override string ToString()
        {
            // Returns the base text alone, or an empty string if the base yields null.
            return base.ToString() ?? "";
        }
    }
}
