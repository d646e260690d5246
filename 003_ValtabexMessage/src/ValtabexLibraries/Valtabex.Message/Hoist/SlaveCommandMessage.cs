/*
 * Builds or parses the hoist command telegram that carries a new state and a PWM value. The first
 * constructor appends both values as 16-bit words to a NormalHoistMessage payload, then calls
 * CreateMessage. The second constructor reads them back from received bytes in the same order and
 * does not call CreateMessage.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class SlaveCommandMessage : Message
    {
        public SlaveCommandMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort newState, ushort pwm)
            : base(destinationAddress, sourceAddress)
        {
            var dc = new DataArrayCreator(MessageType.NormalHoistMessage);
            dc.AddWord(newState);
            NewState = newState;
            dc.AddWord(pwm);
            Pwm = pwm;
            DataBytes = dc.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public SlaveCommandMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dateBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dateBytes as List<byte>;
            var dc = new DataArrayConsumer(DataBytes);

            // NewState is read before Pwm to match the write order. Changing the order on only one
            // side swaps the two values without any error.
            NewState = dc.GetWord();
            Pwm = dc.GetWord();
        }

        public ushort NewState { get; private set; }

        public ushort Pwm { get; private set; }

        public override string ToString()
        {
            return string.Format("{0}, NewState: {1}, Pwm: {2}", base.ToString(), NewState, Pwm);
        }
    }
}
