/*
 * Bundles a battery's state, voltage and Adc value, each nullable so any of them may be absent.
 */
using Valtabex.Message.Enums;

namespace Valtabex.Core.Model
{
    public struct BatteryStatus
    {
        public BatteryState? State;
        public ushort? VoltageMv;
        public uint? Adc;

        public BatteryStatus(BatteryState? state, ushort? voltageMv, uint? adc)
        {
            State = state;
            VoltageMv = voltageMv;
            Adc = adc;
        }
    }
}
