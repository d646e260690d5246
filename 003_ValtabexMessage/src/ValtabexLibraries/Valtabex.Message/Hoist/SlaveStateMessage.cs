/*
 * Builds or parses the slave state telegram, which packs six enum states and a watt value into a
 * NormalSlaveState payload. The building constructor writes each enum as one byte, then the watt
 * value as a 16-bit word. It assigns TelegramType and DataBytes before calling CreateMessage. The
 * parsing constructor reads the same seven fields back in the same order and does not call
 * CreateMessage.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class SlaveStateMessage : Message
    {
        /// <summary>
        /// Creates a state message
        /// </summary>
        public SlaveStateMessage(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            HBridgeState hBridgeState,
            ChargerState chargerState,
            PrimaryPowerState powerState,
            BrakeState brakeState,
            BatteryState batteryState,
            TimeoutState timeoutState,
            ushort watt)
            : base(destinationAddress, sourceAddress)
        {
            var dc = new DataArrayCreator(MessageType.NormalSlaveState);
            // Each enum is cast to a byte, so only its low eight bits reach the payload.
            dc.AddByte((byte)hBridgeState);
            HBridgeState = hBridgeState;
            dc.AddByte((byte)chargerState);
            ChargerState = chargerState;
            dc.AddByte((byte)powerState);
            PowerState = powerState;
            dc.AddByte((byte)brakeState);
            BrakeState = brakeState;
            dc.AddByte((byte)batteryState);
            BatteryState = batteryState;
            dc.AddByte((byte)timeoutState);
            TimeoutState = timeoutState;
            dc.AddWord(watt);
            Watt = watt;

            TelegramType = TelegramType.Normal;
            DataBytes = dc.DataBytes;
            CreateMessage();
        }

        public SlaveStateMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;
            var dc = new DataArrayConsumer(DataBytes);

            // Casting a byte back to an enum does not check that it names a defined member. An
            // unknown state code is kept as its raw number, and ToString prints that number.
            HBridgeState = (HBridgeState)dc.GetByte();
            ChargerState = (ChargerState)dc.GetByte();
            PowerState = (PrimaryPowerState)dc.GetByte();
            BrakeState = (BrakeState)dc.GetByte();
            BatteryState = (BatteryState)dc.GetByte();
            TimeoutState = (TimeoutState)dc.GetByte();
            Watt = dc.GetWord();
        }
        /// <summary>
        /// Unlike the properties of the other messages here, these have public setters. DataBytes
        /// is filled only in the constructors, so changing a property afterwards leaves the stored
        /// payload unchanged.
        /// </summary>
        public HBridgeState HBridgeState { get; set; }
        public ChargerState ChargerState { get; set; }
        public PrimaryPowerState PowerState { get; set; }
        public BrakeState BrakeState { get; set; }
        public BatteryState BatteryState { get; set; }
        public TimeoutState TimeoutState { get; set; }

        public ushort Watt { get; set; }

        public override string ToString()
        {
            return string.Format(
            base.ToString() + ", " +
             $"HBridgeState: {HBridgeState}, " +
             $"ChargerState: {ChargerState}, " +
             $"PowerState: {PowerState}, " +
             $"BrakeState: {BrakeState}, " +
             $"BatteryState: {BatteryState}, " +
             $"TimeoutState: {TimeoutState}, " +
             $"Watt: {Watt}");
        }
    }
}
