/*
 * Carries State, OcDetected and Watt as a Normal AuxOverCurrent telegram. The sending constructor
 * writes two bytes and then one word, and assembles the message. The receiving constructor reads
 * them back in that order from the payload. Any change to the field order must be made in both
 * constructors together.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class AuxOverCurrentMessage : Message
    {
        #region CTOR
        public AuxOverCurrentMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte state, byte ocDetected, ushort watt)
            : base(destinationAddress, sourceAddress)
        {
            var dataBytes = new DataArrayCreator(MessageType.AuxOverCurrent);

            dataBytes.AddByte(state);
            State = state;

            dataBytes.AddByte(ocDetected);
            OcDetected = ocDetected;

            dataBytes.AddWord(watt);
            Watt = watt;

            // TelegramType and DataBytes are both assigned before CreateMessage; their order
            // relative to each other does not matter here.
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes.DataBytes;

            CreateMessage();
        }

        public AuxOverCurrentMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;

            // Null results here when the passed sequence is not a List<byte>, since the as-cast
            // fails.
            DataBytes = dataBytes as List<byte>;

            var data = new DataArrayConsumer(DataBytes);

            State = data.GetByte();
            OcDetected = data.GetByte();
            Watt = data.GetWord();
        }
        #endregion CTOR

        #region PROPERTIES
        public byte State { get; private set; }
        public byte OcDetected { get; private set; }
        public ushort Watt { get; private set; }
        #endregion PROPERTIES

        public override string ToString()
        {
            return $@"{base.ToString()}, State: {State}, OcDetected: {OcDetected}, Watt: {Watt}";
        }
    }
}
