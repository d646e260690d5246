/*
 * Represents the reply to an EEPROM write as a Response telegram with no fields. One constructor
 * builds and frames it from the WriteToEeprom type alone; the other stores received data bytes
 * unparsed.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class WriteToEepromResponse : Message
    {
        public WriteToEepromResponse(DestinationAddress destination, SourceAddress source) : base(destination, source)
        {
            var dataBytesArray = new DataArrayCreator(MessageType.WriteToEeprom);
            DataBytes = dataBytesArray.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public WriteToEepromResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            // As in the other parsing constructors, CreateMessage is not called here.
            DataBytes = dataBytes as List<byte>;
        }
    }
}
