/*
 * Builds or parses a message with two 16-bit values, new state then pwm. Unlike the request types,
 * it derives from Message directly, so it takes an explicit source address and has no attempt,
 * time or reply-type overrides. Building writes MESS_SLAVE_COMMAND and both words, marks the
 * telegram Normal and calls CreateMessage. Parsing reads both words in the same order.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class SlaveCommandMessage : Message
    {
        public SlaveCommandMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort newState, ushort pwm) : base(destinationAddress, sourceAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_SLAVE_COMMAND);
            // Each value is a ushort from 0 to 65535, and pwm follows newState in the order the
            // reader expects.
            creator.AddWord(newState);
            NewState = newState;
            creator.AddWord(pwm);
            Pwm = pwm;
            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public SlaveCommandMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dateBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            // The payload must be a List<byte> for the as cast to keep it.
            DataBytes = dateBytes as List<byte>;

            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            NewState = consumer.GetWord();
            // Reads the second word as Pwm, after NewState.
            Pwm = consumer.GetWord();
        }

        public ushort NewState { get; private set; }
        public ushort Pwm { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, NewState: {NewState}, Pwm: {Pwm}";
        }
    }
}
