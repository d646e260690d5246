/*
 * Builds and parses the system-test exchange. SystemTestMessage is a request with nothing added to
 * its DataArrayCreator beyond the message type. It declares 3 default attempts, a 1000 ms default
 * time and SystemTestResponse as its reply type. SystemTestResponse carries seven readings: one
 * building constructor appends them to a DataArrayCreator, and another reads them back from a
 * DataArrayConsumer in the same sequence. Building constructors set TelegramType and then call
 * CreateMessage, while parsing constructors only store the given bytes.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.ThirdGen
{
    public class SystemTestMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(SystemTestResponse);

        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public SystemTestMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress) :
            this(destinationAddress)
        {
            // This runs after the chained constructor has already called CreateMessage, so the
            // source address is assigned only once the telegram has been built.
            SourceAddress = sourceAddress;
        }

        public SystemTestMessage(DestinationAddress destinationAddress) :
            base(destinationAddress)
        {
            // Only the message type goes into the creator, because this request has no fields of
            // its own.
            var data = new DataArrayCreator(MessageType.MESS_SYSTEM_TEST);
            DataBytes = data.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public SystemTestMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
            base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            // The as cast leaves DataBytes null when dataBytes is any sequence other than a
            // List<byte>, so callers must pass a list.
            DataBytes = dataBytes as List<byte>;
        }
    }

    public class SystemTestResponse : Message
    {
        public ushort Current { get; private set; }
        public byte ChargeState { get; private set; }
        public ushort Voltage { get; private set; }
        public byte PortA { get; private set; }
        public short TachoPosition { get; private set; }
        public byte SafetyForUp { get; private set; }
        public byte SafetyForDown { get; private set; }

        public SystemTestResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort current, byte chargeState, ushort voltage, byte portA, short tachoPosition, byte safetyForUp, byte safetyForDown) :
            base(destinationAddress, sourceAddress)
        {
            /* Current */
            var data = new DataArrayCreator(MessageType.MESS_SYSTEM_TEST);
            // Fields are appended in wire order, and the parsing constructor reads them back in
            // exactly this order. Moving one line here without its matching read shifts every
            // later field.
            data.AddWord(current);
            this.Current = current;

            /* ChargeState */
            data.AddByte(chargeState);
            this.ChargeState = chargeState;

            /* Voltage */
            data.AddWord(voltage);
            this.Voltage = voltage;

            /* PortA */
            data.AddByte(portA);
            this.PortA = portA;

            /* TachoPosition */
            data.AddSignedWord(tachoPosition);
            // TachoPosition is a short and may be negative, so it is written with the signed-word
            // writer and read with GetSignedWord. Current and Voltage use the unsigned word calls
            // instead.
            this.TachoPosition = tachoPosition;

            /* SafetyForUp */
            data.AddByte(safetyForUp);
            this.SafetyForUp = safetyForUp;

            /* SafetyForDown */
            data.AddByte(safetyForDown);
            this.SafetyForDown = safetyForDown;

            DataBytes = data.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public SystemTestResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
            base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            // The consumer walks DataBytes from the start, and each Get call takes the next field,
            // so these reads must mirror the order of the Add calls above.
            var data = new DataArrayConsumer(DataBytes, TelegramType.Normal);

            this.Current = data.GetWord();
            this.ChargeState = data.GetByte();
            this.Voltage = data.GetWord();
            this.PortA = data.GetByte();
            this.TachoPosition = data.GetSignedWord();
            this.SafetyForUp = data.GetByte();
            this.SafetyForDown = data.GetByte();

        }

        public override string ToString()
        {
            return $"{base.ToString()}, Current: {Current}, Voltage: {Voltage}, ChargeState: {ChargeState}, PortA: {PortA}, TachoPosition: {TachoPosition}, SafetyForUp: {SafetyForUp}, SafetyForDown: {SafetyForDown}";
        }
    }


}
