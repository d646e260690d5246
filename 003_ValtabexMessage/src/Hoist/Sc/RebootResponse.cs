/*
 * Carries the SC reply to a reboot request, which has no data fields. The building constructor
 * takes its bytes from a DataArrayCreator keyed to the reboot message type and calls
 * CreateMessage. The receiving constructor only stores the given bytes.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.Sc
{
    public class RebootResponse : Message
    {
        public RebootResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            var parser = new DataArrayCreator(Enums.MessageType.SC_MESSAGE_REBOOT, TelegramType);
            DataBytes = parser.DataBytes;
            CreateMessage();
        }
        public RebootResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            // There is nothing to decode, so no DataArrayConsumer is used here.
            DataBytes = dataBytes as List<byte>;
        }
        public override string ToString()
        {
            // Returns an empty string when the base returns null.
            return base.ToString() ?? "";
        }
    }
}
