/*
 * Builds and parses the slave state telegram, a Normal telegram whose payload holds six
 * single-byte enum states followed by a 16-bit watt value. The building constructor writes each
 * field into a DataArrayCreator tagged MESS_SLAVE_STATE and mirrors it in a property. It calls
 * CreateMessage only after DataBytes and TelegramType are both set. The parsing constructor reads
 * the same fields back in the same order with a DataArrayConsumer, so a layout change must be made
 * in both constructors together.
 */
namespace Valtabex.Message.Hoist.ThirdGen
{
    using System;
    using System.Collections.Generic;
    using Enums;
    using HoistParser;
    using static System.String;

    public class SlaveStateMessage : Message
    {
        public SlaveStateMessage(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, Valtabex.Message.Enums.HBridgeState hBridgeState, Valtabex.Message.Enums.ChargerState chargerState, Valtabex.Message.Enums.PrimaryPowerState powerState, Valtabex.Message.Enums.BrakeState brakeState, Valtabex.Message.Enums.BatteryStateGen3 batteryState, Valtabex.Message.Enums.TimeoutState timeoutState, ushort watt)
            : base(destinationAddress, sourceAddress)
        {
            // The write order fixes the layout: H-bridge, charger, power, brake, battery and
            // timeout as one byte each, then watt as a word, so the fields take 6 + 2 = 8 bytes.
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_SLAVE_STATE);
            dataArrayCreator.AddByte((byte)hBridgeState);
            HBridgeState = hBridgeState;
            dataArrayCreator.AddByte((byte)chargerState);
            ChargerState = chargerState;
            dataArrayCreator.AddByte((byte)powerState);
            PowerState = powerState;
            dataArrayCreator.AddByte((byte)brakeState);
            BrakeState = brakeState;
            dataArrayCreator.AddByte((byte)batteryState);
            BatteryState = batteryState;
            dataArrayCreator.AddByte((byte)timeoutState);
            TimeoutState = timeoutState;
            dataArrayCreator.AddWord(watt);
            Watt = watt;
            // TelegramType and DataBytes are both assigned before CreateMessage, which runs last.
            TelegramType = TelegramType.Normal;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }

        public SlaveStateMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
            var consumer = new DataArrayConsumer(DataBytes);
            // Each byte is cast straight to its enum with no range check, so an unknown value
            // stays as an undefined enum number and ToString prints it as that number.
            HBridgeState = (HBridgeState)consumer.GetByte();
            ChargerState = (ChargerState)consumer.GetByte();
            PowerState = (PrimaryPowerState)consumer.GetByte();
            BrakeState = (BrakeState)consumer.GetByte();
            BatteryState = (BatteryStateGen3)consumer.GetByte();
            TimeoutState = (TimeoutState)consumer.GetByte();
            // Watt is read last, as the word after the six state bytes.
            Watt = consumer.GetWord();
        }

        public HBridgeState HBridgeState { get; set; }

        public ChargerState ChargerState { get; set; }

        public PrimaryPowerState PowerState { get; set; }

        public BrakeState BrakeState { get; set; }

        public BatteryStateGen3 BatteryState { get; set; }

        public TimeoutState TimeoutState { get; set; }

        public ushort Watt { get; set; }

        public override string ToString()
        {
            // The base message text comes first, then each state printed by its enum name.
            return Format(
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
