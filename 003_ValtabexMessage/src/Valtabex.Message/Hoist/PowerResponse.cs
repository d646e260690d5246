/*
 * Represents the Response to a Power telegram, carrying eight readings: five words, one byte and
 * two more words. The build constructor stores each value and appends it to a DataArrayCreator
 * started with the Power type, then calls CreateMessage. The parse constructor reads the same
 * eight fields back with a DataArrayConsumer in the same order. ToString lists every reading after
 * the base text.
 */
namespace Valtabex.Message.Hoist
{
    using System.Collections.Generic;
    using HoistParser;
    public class PowerResponse : Message
    {
        public PowerResponse(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress,
            ushort voltage, ushort current, ushort slaveVoltage, ushort slaveCurrent, ushort auxCurrent,
            byte batteryLoaded, ushort batteryLowMaster, ushort batteryLowSlave) : base(destinationAddress, sourceAddress)
        {
            // The payload order is fixed: five words (voltage, current, slave voltage, slave
            // current, aux current), then the one-byte battery-loaded value, then two words for
            // the master and slave battery-low values.
            var dac = new DataArrayCreator(Enums.MessageType.Power);
            dac.AddWord(voltage);
            this.Voltage = voltage;
            dac.AddWord(current);
            this.Current = current;
            dac.AddWord(slaveVoltage);
            this.SlaveVoltage = slaveVoltage;
            dac.AddWord(slaveCurrent);
            this.SlaveCurrent = slaveCurrent;
            dac.AddWord(auxCurrent);
            this.AuxCurrent = auxCurrent;
            // BatteryLoaded is the only single-byte field here; writing or reading it as a word on
            // either side would shift both battery-low values that follow it.
            dac.AddByte(batteryLoaded);
            this.BatteryLoaded = batteryLoaded;
            dac.AddWord(batteryLowMaster);
            this.BatteryLowMaster = batteryLowMaster;
            dac.AddWord(batteryLowSlave);
            this.BatteryLowSlave = batteryLowSlave;
            this.DataBytes = dac.DataBytes;
            this.TelegramType = Enums.TelegramType.Response;
            this.CreateMessage();
        }
        public PowerResponse(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = Enums.TelegramType.Response;
            this.DataBytes = dataBytes as List<byte>;
            // These reads mirror the build order field by field. Changing a field's position or
            // width here without the same change in the build constructor would misread that field
            // and every field after it.
            var dac = new DataArrayConsumer(this.DataBytes);
            this.Voltage = dac.GetWord();
            this.Current = dac.GetWord();
            this.SlaveVoltage = dac.GetWord();
            this.SlaveCurrent = dac.GetWord();
            this.AuxCurrent = dac.GetWord();
            this.BatteryLoaded = dac.GetByte();
            this.BatteryLowMaster = dac.GetWord();
            this.BatteryLowSlave = dac.GetWord();
        }
        public ushort Voltage { get; private set; }
        public ushort Current { get; private set; }
        public ushort SlaveVoltage { get; private set; }
        public ushort SlaveCurrent { get; private set; }
        public ushort AuxCurrent { get; private set; }
        public byte BatteryLoaded { get; private set; }
        public ushort BatteryLowMaster { get; private set; }
        public ushort BatteryLowSlave { get; private set; }
        public override string ToString()
        {
            return $"{base.ToString()}, Voltage: {this.Voltage}, Current: {this.Current}, SlaveVoltage: {this.SlaveVoltage}, SlaveCurrent: {this.SlaveCurrent}, AuxCurrent: {this.AuxCurrent}, BatteryLoaded: {this.BatteryLoaded}, BatteryLowMaster: {this.BatteryLowMaster}, BatteryLowSlave: {this.BatteryLowSlave}";
        }
    }
}
