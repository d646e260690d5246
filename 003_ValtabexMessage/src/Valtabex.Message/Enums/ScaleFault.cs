using System.ComponentModel;

namespace Valtabex.Message.Enums
{
    public enum ScaleFault
    {
        [Description("None")]
        ScaleFaultNone = 0x00, // No fault present
        [Description("ADC chip")]
        ScaleFaultAdcChip = 0x01, // ADC communication error
        [Description("ADC input")]
        ScaleFaultAdcInput = 0x02, // ADC measurement is too high/low
        [Description("Uneven distribution")]
        ScaleFaultDistribution = 0x03, // Too unequal weight distribution
        [Description("Invalid configuration")]
        ScaleFaultInvalidConfiguration = 0x04, // Invalid configuration
        [Description("Corrupted configuration")]
        ScaleFaultCorruptedConfiguration = 0x05, // corrupted configuration
        [Description("Twin missing")]
        ScaleFaultMissingSlave = 0x06, // Slave scale missing in twin configuration
        [Description("Twin configuration mismatch")]
        ScaleFaultConfigurationMismatch = 0x07, // Configuration mismatch between master and slave scale

        [Description("Slave adc chip")]
        ScaleFaultSlaveAdcChip = 0x80 | ScaleFaultAdcChip, // ADC communication error in slave scale
        [Description("Slave adc input")]
        ScaleFaultSlaveAdcInput = 0x80 | ScaleFaultAdcInput, // ADC measurement is too high/low in slave scale
        [Description("Slave uneven distribution")]
        ScaleFaultSlaveDistribution = 0x80 | ScaleFaultDistribution, // Too unequal weight distribution in slave scale
        [Description("Slave invalid configuration")]
        ScaleFaultSlaveInvalidConfiguration = 0x80 | ScaleFaultInvalidConfiguration, // Invalid configuration in slave scale
        [Description("Slave corrupted configuration")]
        ScaleFaultSlaveCorruptedConfiguration = 0x80 | ScaleFaultCorruptedConfiguration, // corrupted configuration in slave scale
    }
}
