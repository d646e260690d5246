/*
 * Represents the reply to a tare request, which carries no data fields: the DataArrayCreator is
 * made for MESS_TARE and nothing is added to it.
 */
using System.Collections.Generic;


using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;


namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class TareResponse : Message
    {
        public TareResponse(
            DestinationAddress destinationAddress, 
            SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_TARE);

            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        public TareResponse(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            // Nothing is read from the received bytes; they are only stored as DataBytes, which
            // stays null unless a List<byte> is passed, because of the as-cast.
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
        }

        public override string ToString()
        {
            return $"{base.ToString()}";
        }
    }
}
