// Stand-in for the hoist: the state the developer tools read (the load cells' raw ADC counts).
namespace Stubs
{
    public sealed partial class HoistState
    {
        /// <summary>The raw count of load cell 1 (RawAdcResponse.Adc1).</summary>
        public int Adc1 { get; set; } = 125000;

        /// <summary>The raw count of load cell 2 (RawAdcResponse.Adc2).</summary>
        public int Adc2 { get; set; } = -42000;
    }
}
