/*
 * One parameter as an index, a value and an auxiliary value, all 16-bit unsigned. The setters let
 * callers change an entry after it has been built.
 */
namespace Valtabex.SettingsManager
{
    public class ParameterEntry
    {
        public ParameterEntry(ushort parameterIndex, ushort parameterValue, ushort parameterAuxValue)
        {
            ParameterIndex = parameterIndex;
            ParameterValue = parameterValue;
            ParameterAuxValue = parameterAuxValue;
        }

        public ushort ParameterIndex { get; set; }
        public ushort ParameterValue { get; set; }
        public ushort ParameterAuxValue { get; set; }
    }
}
