/*
 * Builds or parses the slave data telegram, a NormalSlaveMessage payload holding slave state,
 * current, voltage, three status bytes, slave PWM and slave direction. The building constructor
 * appends each value to a DataArrayCreator, stores it in the matching property, then calls
 * CreateMessage. The parsing constructor keeps the received bytes and reads the same fields with a
 * DataArrayConsumer. The payload has no tags, so the reader finds each field only by its position,
 * and the two field orders must stay identical.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class SlaveDataMessage : Message
    {
        public SlaveDataMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort slaveState, ushort current, ushort voltage, byte direction, byte chargeStatus, byte brakeStatus, ushort slavePwm, byte slaveDirection)
            : base(destinationAddress, sourceAddress)
        {
            // Layout written here is word, word, word, byte, byte, byte, word, byte. The 16-bit
            // and 8-bit fields are interleaved, so changing the width of any one field shifts
            // every field after it.
            var dc = new DataArrayCreator(MessageType.NormalSlaveMessage);
            dc.AddWord(slaveState);
            SlaveState = slaveState;
            dc.AddWord(current);
            Current = current;
            dc.AddWord(voltage);
            Voltage = voltage;
            dc.AddByte(direction);
            Direction = direction;
            dc.AddByte(chargeStatus);
            ChargeStatus = chargeStatus;
            dc.AddByte(brakeStatus);
            BrakeStatus = brakeStatus;
            dc.AddWord(slavePwm);
            SlavePwm = slavePwm;
            dc.AddByte(slaveDirection);
            SlaveDirection = slaveDirection;
            DataBytes = dc.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public SlaveDataMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;
            var dc = new DataArrayConsumer(DataBytes);

            // Reads fields in exactly the write order above. CreateMessage is not called here, so
            // the parsed object keeps the received bytes as its data.
            SlaveState = dc.GetWord();
            Current = dc.GetWord();
            Voltage = dc.GetWord();
            Direction = dc.GetByte();
            ChargeStatus = dc.GetByte();
            BrakeStatus = dc.GetByte();
            SlavePwm = dc.GetWord();
            SlaveDirection = dc.GetByte();
        }
        public ushort SlaveState { get; private set; }

        public ushort Current { get; private set; }

        public ushort Voltage { get; private set; }

        public byte Direction { get; private set; }

        public byte ChargeStatus { get; private set; }

        public byte BrakeStatus { get; private set; }

        public ushort SlavePwm { get; private set; }

        public byte SlaveDirection { get; private set; }

        public override string ToString()
        {
            return string.Format("{0}, SlaveState: {1}, Current: {2}, Voltage: {3}, Direction: {4}, ChargeStatus: {5}, BrakeStatus: {6}, SlavePwm: {7}, SlaveDirection: {8}",
                base.ToString(),
                SlaveState, Current, Voltage, Direction, ChargeStatus, BrakeStatus, SlavePwm, SlaveDirection);
        }
    }
}
