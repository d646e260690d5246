/*
 * Carries the reply to MESS_POWER: voltage and current for master and slave, an auxiliary current,
 * a battery-loaded byte and two battery-low values. The building constructor writes seven ushort
 * words and one byte in a fixed sequence through DataArrayCreator and calls CreateMessage with
 * TelegramType.Response. The parsing constructor reads the same sequence back with
 * DataArrayConsumer, so both constructors must keep an identical field order. BatteryLoaded is the
 * only single-byte field and sits between AuxCurrent and BatteryLowMaster.
 */
using System.Collections.Generic;
using Valtabex.Communication;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class PowerResponse : Message
    {
        public PowerResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort voltage,
            ushort current, ushort slaveVoltage, ushort slaveCurrent, ushort auxCurrent,
            byte batteryLoaded, ushort batteryLowMaster, ushort batteryLowSlave) : base(destinationAddress,
            sourceAddress)
        {
            // The write order is Voltage, Current, SlaveVoltage, SlaveCurrent, AuxCurrent,
            // BatteryLoaded, BatteryLowMaster, BatteryLowSlave. Changing the position or width of
            // any field shifts every later field for the parser below.
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_POWER);

            dataArrayCreator.AddWord(voltage);
            Voltage = voltage;

            dataArrayCreator.AddWord(current);
            Current = current;

            dataArrayCreator.AddWord(slaveVoltage);
            SlaveVoltage = slaveVoltage;

            dataArrayCreator.AddWord(slaveCurrent);
            SlaveCurrent = slaveCurrent;

            dataArrayCreator.AddWord(auxCurrent);
            AuxCurrent = auxCurrent;

            // This is the single AddByte among the AddWord calls, so it must be matched by GetByte
            // at the same position when parsing.
            dataArrayCreator.AddByte(batteryLoaded);
            BatteryLoaded = batteryLoaded;

            dataArrayCreator.AddWord(batteryLowMaster);
            BatteryLowMaster = batteryLowMaster;

            dataArrayCreator.AddWord(batteryLowSlave);
            BatteryLowSlave = batteryLowSlave;

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        public PowerResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : 
            base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;

            // Each Get call consumes the next field in order, so the reads below must mirror the
            // AddWord and AddByte sequence of the building constructor exactly.
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Response);

            Voltage = dataArrayConsumer.GetWord();
            Current = dataArrayConsumer.GetWord();
            SlaveVoltage = dataArrayConsumer.GetWord();
            SlaveCurrent = dataArrayConsumer.GetWord();
            AuxCurrent = dataArrayConsumer.GetWord();
            BatteryLoaded = dataArrayConsumer.GetByte();
            BatteryLowMaster = dataArrayConsumer.GetWord();
            BatteryLowSlave = dataArrayConsumer.GetWord();
        }

        /// <summary>
        /// All values are stored exactly as read, with no unit conversion or scaling in this class.
        /// </summary>
        public ushort Voltage { get; private set; }
        public ushort Current { get; private set; }
        public ushort SlaveVoltage { get; private set; }
        public ushort SlaveCurrent { get; private set; }
        public ushort AuxCurrent { get; private set; }
        public byte BatteryLoaded { get; private set; }
        public ushort BatteryLowMaster { get; private set; }
        public ushort BatteryLowSlave { get; private set; }

        public override string ToString() =>
            $"{base.ToString()}, Voltage: {Voltage}, Current: {Current}, SlaveVoltage: {SlaveVoltage}, SlaveCurrent: {SlaveCurrent}, AuxCurrent: {AuxCurrent}, BatteryLoaded: {BatteryLoaded}, BatteryLowMaster: {BatteryLowMaster}, BatteryLowSlave: {BatteryLowSlave}";
    }
}
