/*
 * Holds two raw ADC readings that cannot change after construction.
 */
namespace Valtabex.Core.Model
{
    public class ScaleRawAdc
    {
        public ScaleRawAdc(int adc1, int adc2)
        {
            Adc1 = adc1;
            Adc2 = adc2;
        }

        public int Adc1 { get; }

        public int Adc2 { get; }
    }
}
