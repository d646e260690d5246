/*
 * Builds and holds the reply to the sound request: a Response telegram whose payload carries only
 * the MESS_SOUND type from DataArrayCreator. The parsing constructor keeps the received bytes
 * undecoded, as this class has no fields.
 */
namespace Valtabex.Message.Hoist.ThirdGen
{
    using System.Collections.Generic;
    using Enums;
    using HoistParser;

    public class SoundResponse : Message
    {
        public SoundResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_SOUND);
            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public SoundResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
        }
    }
}
