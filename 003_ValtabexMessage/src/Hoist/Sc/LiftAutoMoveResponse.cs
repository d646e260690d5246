/*
 * Carries the SC reply to a lift auto-move request as a single accepted flag. The building
 * constructor writes that bool through a DataArrayCreator keyed to the lift-auto-move message type
 * and calls CreateMessage. The receiving constructor reads the bool back with a DataArrayConsumer.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.Sc
{
    public class LiftAutoMoveResponse : Message
    {
        public LiftAutoMoveResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, bool Accepted) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            // Uses the same message type as LiftAutoMoveMessage; the telegram type set just above
            // marks this as the response.
            var parser = new DataArrayCreator(Enums.MessageType.SC_MESSAGE_LIFT_AUTO_MOVE, TelegramType);
            parser.AddBool(Accepted);
            this.Accepted = Accepted;
            DataBytes = parser.DataBytes;
            CreateMessage();
        }
        public LiftAutoMoveResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            DataBytes = dataBytes as List<byte>;
            var parser = new DataArrayConsumer(DataBytes, TelegramType);
            // The payload holds only this one bool, matching the single AddBool above.
            Accepted = parser.GetBool();
        }
        public bool Accepted { get; }
        public override string ToString()
        {
            return base.ToString()
            + ", " + $"Accepted: {Accepted}";
        }
    }
}
