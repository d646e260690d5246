/*
 * Carries one strap data telegram, either built from twelve field values or parsed back from
 * received payload bytes. The building constructor appends each value in a fixed sequence to a
 * DataArrayCreator tagged MESSAGE_STRAP_DATA and stores the same value in its property. It then
 * hands the collected bytes to DataBytes and calls CreateMessage. The parsing constructor reads
 * the fields back with a DataArrayConsumer in that same sequence. The two lists must stay in step,
 * because moving or resizing a field in one but not the other shifts every later value.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class StrapDataMessage : Message
    {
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

        /// <summary>
        /// The payload order is Tacho as a word, then three bytes (State, FailedRegister,
        /// BatteryRegister), then five words from SafetySwitch to SlaveVoltage, then three bytes
        /// (TurboSetting, OverCurrent, SlaveState). Each ushort field goes through AddWord and each
        /// byte field through AddByte.
        /// </summary>
        public StrapDataMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort tacho, byte state, 
            byte failedRegister, byte batteryRegister, ushort safetySwitch, ushort masterCurrent, ushort masterVoltage, 
            ushort slaveCurrent, ushort slaveVoltage, byte turboSetting, byte overCurrent, byte slaveState) : base(destinationAddress, sourceAddress)
        {
            var arrayCreator = new DataArrayCreator(MessageType.MESSAGE_STRAP_DATA);

            arrayCreator.AddWord(tacho);
            Tacho = tacho;

            arrayCreator.AddByte(state);
            State = state;

            arrayCreator.AddByte(failedRegister);
            FailedRegister = failedRegister;

            arrayCreator.AddByte(batteryRegister);
            BatteryRegister = batteryRegister;

            arrayCreator.AddWord(safetySwitch);
            SafetySwitch = safetySwitch;

            arrayCreator.AddWord(masterCurrent);
            MasterCurrent = masterCurrent;

            arrayCreator.AddWord(masterVoltage);
            MasterVoltage = masterVoltage;

            arrayCreator.AddWord(slaveCurrent);
            SlaveCurrent = slaveCurrent;

            arrayCreator.AddWord(slaveVoltage);
            SlaveVoltage = slaveVoltage;

            arrayCreator.AddByte(turboSetting);
            TurboSetting = turboSetting;

            arrayCreator.AddByte(overCurrent);
            OverCurrent = overCurrent;

            arrayCreator.AddByte(slaveState);
            SlaveState = slaveState;

            // The creator's bytes are taken only after every field has been appended. DataBytes
            // and TelegramType are then set before CreateMessage runs, the same order every
            // payload-carrying builder in this folder keeps, so any new field write belongs above
            // this point.
            DataBytes = arrayCreator.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// This constructor decodes received payload bytes. It does not call CreateMessage, and it
        /// is the only parsing constructor in this folder that does not assign TelegramType.
        /// </summary>
        public StrapDataMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            DataBytes = dataBytes as List<byte>;
            var arrayConsumer = new DataArrayConsumer(DataBytes);

            // GetWord and GetByte step forward through the payload, so these calls must mirror the
            // Add calls above one for one. For example, swapping the State and FailedRegister
            // reads would silently swap their values with no error.
            Tacho = arrayConsumer.GetWord();
            State = arrayConsumer.GetByte();
            FailedRegister = arrayConsumer.GetByte();
            BatteryRegister = arrayConsumer.GetByte();
            SafetySwitch = arrayConsumer.GetWord();
            MasterCurrent = arrayConsumer.GetWord();
            MasterVoltage = arrayConsumer.GetWord();
            SlaveCurrent = arrayConsumer.GetWord();
            SlaveVoltage = arrayConsumer.GetWord();
            TurboSetting = arrayConsumer.GetByte();
            OverCurrent = arrayConsumer.GetByte();
            SlaveState = arrayConsumer.GetByte();
        }

        public override string ToString()
        {
            // base.ToString() supplies the common leading text, and the twelve fields follow in
            // payload order.
            return string.Format("{0}, Tacho: {1}, State: {2}, FailedRegister: {3}, BatteryRegister: {4}, SafetySwitch: {5}, MasterCurrent: {6}, MasterVoltage: {7}, SlaveCurrent: {8}, SlaveVoltage: {9}, TurboSetting: {10}, OverCurrent: {11}, SlaveState: {12}", 
                base.ToString(), Tacho, State, FailedRegister, BatteryRegister, SafetySwitch, MasterCurrent, MasterVoltage, SlaveCurrent, SlaveVoltage, TurboSetting, OverCurrent, SlaveState);
        }
    }
}
