/*
 * Represents the reply to SetHcBootloaderActiveMessage, using the same type string and no payload
 * fields. Building one adds no fields to DataArrayCreator before CreateMessage, and parsing one
 * keeps the received bytes without decoding anything.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetHcBootloaderActiveResponse : Message
    {
        public SetHcBootloaderActiveResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArray = new DataArrayCreator((MessageType)ushort.Parse("004A38", System.Globalization.NumberStyles.HexNumber), TelegramType);


            DataBytes = dataArray.DataBytes;
            CreateMessage();
        }

        public SetHcBootloaderActiveResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
        }

        public override string ToString()
        {
            // The null-coalescing operator keeps the result non-null even if the base returns
            // null.
            return base.ToString() ?? "";
        }
    }
}
