/*
 * Builds and parses the MESS_TOTAL_LIFT request, which has no fields of its own. An outgoing
 * request gets a payload from the type alone, TelegramType Normal and a CreateMessage call, while
 * a received one only keeps its bytes. GetTotalLiftResponse uses the same type with TelegramType
 * Response.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class GetTotalLiftMessage : Message
    {
        #region Constructors

        public GetTotalLiftMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(
            destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_TOTAL_LIFT);

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Normal;
            // Called after the payload and TelegramType are set.
            CreateMessage();
        }

        public GetTotalLiftMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
        }

        #endregion
    }
}
