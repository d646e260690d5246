/*
 * Builds or parses a status message with eight fields in a fixed order. Slave state, current and
 * voltage come first as 16-bit words, then direction, charge status and brake status as bytes,
 * then slave pwm as a word and slave direction as a byte. The building constructor writes them in
 * that order after MESS_SLAVE_DATA, marks the telegram Normal and calls CreateMessage. The parsing
 * constructor reads them back with GetWord and GetByte in the same sequence, and like
 * SlaveCommandMessage it derives from Message and takes an explicit source address.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class SlaveDataMessage : Message
    {
        public SlaveDataMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            ushort slaveState, ushort current, ushort voltage, byte direction, byte chargeStatus, byte brakeStatus, ushort slavePwm, byte slaveDirection) : base(destinationAddress, sourceAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_SLAVE_DATA);
            // Each Add call is followed by setting its property, and the order of the Add calls
            // defines the layout the parsing constructor reads.
            creator.AddWord(slaveState);
            SlaveState = slaveState;
            creator.AddWord(current);
            Current = current;
            creator.AddWord(voltage);
            Voltage = voltage;
            // From here the widths change to three bytes, then one word, then one byte.
            creator.AddByte(direction);
            Direction = direction;
            creator.AddByte(chargeStatus);
            ChargeStatus = chargeStatus;
            creator.AddByte(brakeStatus);
            BrakeStatus = brakeStatus;
            creator.AddWord(slavePwm);
            SlavePwm = slavePwm;
            creator.AddByte(slaveDirection);
            SlaveDirection = slaveDirection;
            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public SlaveDataMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            // The as cast keeps dataBytes only when it is a List<byte> and otherwise gives null.
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            // Reads must mirror the writes above exactly, and reading one field at the wrong
            // width, such as GetByte for Current, would shift every later field.
            SlaveState = consumer.GetWord();
            Current = consumer.GetWord();
            Voltage = consumer.GetWord();
            Direction = consumer.GetByte();
            ChargeStatus = consumer.GetByte();
            BrakeStatus = consumer.GetByte();
            SlavePwm = consumer.GetWord();
            SlaveDirection = consumer.GetByte();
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
            // Lists all eight fields in payload order after the base text.
            return $"{base.ToString()}, SlaveState: {SlaveState}, Current: {Current}, Voltage: {Voltage}, Direction: {Direction}, ChargeStatus: {ChargeStatus}, BrakeStatus: {BrakeStatus}, SlavePwm: {SlavePwm}, SlaveDirection: {SlaveDirection}";
        }

    }
}
