/*
 * Holds one numbered device setting with its current value, limits and default. Only Index is
 * fixed after construction.
 */
namespace Valtabex.Core.ModuleHandler.ThirdGen.Settings
{
    public class Setting
    {
        /// <summary>
        /// The parameter order is maxValue before minValue. No range check is made on any value.
        /// </summary>
        public Setting(ushort index,ushort value, ushort maxValue, ushort minValue, ushort defaultValue)
        {
            Index = index;
            Value = value;
            MaxValue = maxValue;
            MinValue = minValue;
            DefaultValue = defaultValue;
        }

        public ushort Index { get; }

        public ushort Value { get; set; }

        public ushort MinValue { get; set; }

        public ushort MaxValue { get; set; }

        public ushort DefaultValue { get; set; }

        public override string ToString()
        {
            return $"Index {Index}. Value: {Value}";
        }
    }
}
