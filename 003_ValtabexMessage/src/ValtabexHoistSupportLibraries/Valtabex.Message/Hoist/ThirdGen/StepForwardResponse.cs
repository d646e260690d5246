/*
 * Builds and holds the reply to the step-forward request: a Response telegram whose payload
 * carries only the MESS_STEP_FORWARD type. The parsing constructor keeps the received bytes as
 * they are.
 */
namespace Valtabex.Message.Hoist.ThirdGen
{
    using System.Collections.Generic;
    using Enums;
    using HoistParser;

    public class StepForwardResponse : Message
    {
        public StepForwardResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_STEP_FORWARD);
            DataBytes = dataArrayCreator.DataBytes;
            // Response rather than Normal marks this telegram as a reply.
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public StepForwardResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
        }
    }
}
