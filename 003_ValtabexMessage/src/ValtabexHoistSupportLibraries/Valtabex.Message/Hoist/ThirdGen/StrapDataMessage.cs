/*
 * Builds and parses the MESS_STRAP_DATA telegram, a Normal telegram with twelve fields of mixed
 * widths. The building constructor appends each field to a DataArrayCreator and mirrors it in a
 * property before calling CreateMessage once at the end. The parsing constructor reads the same
 * twelve fields in the same order with a DataArrayConsumer. Because bytes and words interleave,
 * changing the order in one constructor without the other shifts every later field, and their
 * widths must also stay matched.
 */
namespace Valtabex.Message.Hoist.ThirdGen
{
    using System;
    using System.Collections.Generic;
    using Enums;
    using HoistParser;
    using static System.String;

    public class StrapDataMessage : Message
    {
        public StrapDataMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            ushort tacho, byte state, byte failedRegister, byte batteryRegister, ushort safetySwitch,
            ushort masterCurrent, ushort masterVoltage, ushort slaveCurrent, ushort slaveVoltage,
            byte turboSetting, byte overCurrent, byte slaveState)
            : base(destinationAddress, sourceAddress)
        {
            // The layout is Tacho (2 bytes), then State, FailedRegister and BatteryRegister (1
            // each). Next come SafetySwitch, MasterCurrent, MasterVoltage, SlaveCurrent and
            // SlaveVoltage (2 each), and last TurboSetting, OverCurrent and SlaveState (1 each),
            // giving 2 + 3 + 10 + 3 = 18 bytes of fields.
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_STRAP_DATA);
            dataArrayCreator.AddWord(tacho);
            Tacho = tacho;
            dataArrayCreator.AddByte(state);
            State = state;
            dataArrayCreator.AddByte(failedRegister);
            FailedRegister = failedRegister;
            dataArrayCreator.AddByte(batteryRegister);
            BatteryRegister = batteryRegister;
            dataArrayCreator.AddWord(safetySwitch);
            SafetySwitch = safetySwitch;
            dataArrayCreator.AddWord(masterCurrent);
            MasterCurrent = masterCurrent;
            dataArrayCreator.AddWord(masterVoltage);
            MasterVoltage = masterVoltage;
            dataArrayCreator.AddWord(slaveCurrent);
            SlaveCurrent = slaveCurrent;
            dataArrayCreator.AddWord(slaveVoltage);
            SlaveVoltage = slaveVoltage;
            dataArrayCreator.AddByte(turboSetting);
            TurboSetting = turboSetting;
            dataArrayCreator.AddByte(overCurrent);
            OverCurrent = overCurrent;
            dataArrayCreator.AddByte(slaveState);
            SlaveState = slaveState;
            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;
            // CreateMessage comes after DataBytes and TelegramType are set.
            CreateMessage();
        }

        /// <summary>
        /// The fields are read in the creator's order; for example, SafetySwitch is the word
        /// starting at the sixth field byte, after Tacho's two bytes and three single bytes.
        /// </summary>
        public StrapDataMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            DataBytes = dataBytes as List<byte>;
            var consumer = new DataArrayConsumer(DataBytes);
            Tacho = consumer.GetWord();
            State = consumer.GetByte();
            FailedRegister = consumer.GetByte();
            BatteryRegister = consumer.GetByte();
            SafetySwitch = consumer.GetWord();
            MasterCurrent = consumer.GetWord();
            MasterVoltage = consumer.GetWord();
            SlaveCurrent = consumer.GetWord();
            SlaveVoltage = consumer.GetWord();
            TurboSetting = consumer.GetByte();
            OverCurrent = consumer.GetByte();
            // SlaveState is the eighteenth and last field byte.
            SlaveState = consumer.GetByte();
        }

        /// <summary>
        /// The private setters mean these values come only from the two constructors.
        /// </summary>
        public ushort Tacho { get; private set; }
        public byte State { get; private set; }
        public byte FailedRegister { get; private set; }
        public byte BatteryRegister { get; private set; }
        public ushort SafetySwitch { get; private set; }
        public ushort MasterCurrent { get; private set; }
        public ushort MasterVoltage { get; private set; }
        public ushort SlaveCurrent { get; private set; }
        public ushort SlaveVoltage { get; private set; }
        public byte TurboSetting { get; private set; }
        public byte OverCurrent { get; private set; }
        public byte SlaveState { get; private set; }

        public override string ToString()
        {
            // There are thirteen format arguments: the base text first, then the fields in payload
            // order.
            return Format("{0}, Tacho: {1}, State: {2}, FailedRegister: {3}, BatteryRegister: {4}, SafetySwitch: {5}, MasterCurrent: {6}, MasterVoltage: {7}, SlaveCurrent: {8}, SlaveVoltage: {9}, TurboSetting: {10}, OverCurrent: {11}, SlaveState: {12}",
                base.ToString(), Tacho, State, FailedRegister, BatteryRegister, SafetySwitch, MasterCurrent, MasterVoltage, SlaveCurrent, SlaveVoltage, TurboSetting, OverCurrent, SlaveState);
        }
    }
}
