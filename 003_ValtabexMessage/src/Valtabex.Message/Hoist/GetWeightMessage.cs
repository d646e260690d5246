/*
 * Builds and parses the weight request, a Normal telegram of type MESS_RESERCED_A1 with no fields.
 * GetWeightResponse shares that type and differs only in TelegramType. An outgoing request is
 * finished by CreateMessage, while a received one only keeps its bytes.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class GetWeightMessage : Message
    {
        #region Constructors

        public GetWeightMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(
            destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_RESERCED_A1);

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public GetWeightMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
        }

        #endregion
    }
}
