/*
 * Holds the answer to a system test: current, charge state, voltage, port A, tacho position and
 * the two direction safety bytes. The building constructor appends these to a DataArrayCreator
 * tagged MESSAGE_MESS_SYSTEM_TEST and sends a Response telegram. The parsing constructor reads
 * them back with a DataArrayConsumer. Both constructors walk the same word and byte sequence, and
 * that shared sequence is what keeps each value at its position.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class SystemTestResponse : Message
    {
        public ushort Current { get; private set; }
        public byte ChargeState { get; private set; }
        public ushort Voltage { get; private set; }
        public byte PortA { get; private set; }
        public ushort TachoPosition { get; private set; }
        public byte SafetyForUp { get; private set; }
        public byte SafetyForDown { get; private set; }

        /// <summary>
        /// The sequence is word, byte, word, byte, word, byte, byte, giving Current, ChargeState,
        /// Voltage, PortA, TachoPosition, SafetyForUp and SafetyForDown. Each property is set
        /// beside its Add call, so it always equals the value sent.
        /// </summary>
        public SystemTestResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort current, byte chargeState, ushort voltage, byte portA, ushort tachoPosition, byte safetyForUp, byte safetyForDown)
            : base(destinationAddress, sourceAddress)
        {

            var arrayCreator = new DataArrayCreator(MessageType.MESSAGE_MESS_SYSTEM_TEST);

            arrayCreator.AddWord(current);
            Current = current;
            arrayCreator.AddByte(chargeState);
            ChargeState = chargeState;
            arrayCreator.AddWord(voltage);
            Voltage = voltage;
            arrayCreator.AddByte(portA);
            PortA = portA;
            arrayCreator.AddWord(tachoPosition);
            TachoPosition = tachoPosition;
            arrayCreator.AddByte(safetyForUp);
            SafetyForUp = safetyForUp;
            arrayCreator.AddByte(safetyForDown);
            SafetyForDown = safetyForDown;

            DataBytes = arrayCreator.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public SystemTestResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;
            // The reads must follow the build order exactly. Reading Voltage before ChargeState,
            // for instance, would misalign every field after it.
            var arrayConsumer = new DataArrayConsumer(DataBytes);

            Current = arrayConsumer.GetWord();
            ChargeState = arrayConsumer.GetByte();
            Voltage = arrayConsumer.GetWord();
            PortA = arrayConsumer.GetByte();
            TachoPosition = arrayConsumer.GetWord();
            SafetyForUp = arrayConsumer.GetByte();
            SafetyForDown = arrayConsumer.GetByte();
        }

        public override string ToString()
        {
            // Voltage is printed before ChargeState here, which differs from payload order, so the
            // log text does not reflect byte positions.
            return string.Format("{0}, Current: {1}, Voltage: {2}, ChargeState: {3}, PortA: {4}, TachoPosition: {5}, SafetyForUp: {6}, SafetyForDown: {7}", 
                base.ToString(), Current, Voltage, ChargeState, PortA, TachoPosition, SafetyForUp, SafetyForDown);
        }
    }
}
