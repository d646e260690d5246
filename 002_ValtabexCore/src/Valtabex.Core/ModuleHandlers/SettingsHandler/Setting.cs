/*
 * Models one indexed module setting. It holds nullable value, limits and default, which stay null
 * until a read fills them, plus a single action flag. The SetTo methods replace the flag; the To
 * and DefaultValueTo methods query it. The handlers and the Settings container use these to choose
 * and record work. Explicit and implicit flag variants differ only in how a missing setting is
 * reported.
 */
using System;
using Valtabex.Core.Enums;

namespace Valtabex.Core.SettingsHandler
{
    public class Setting
    {
        public Setting(int index, SettingFlag flag = SettingFlag.NoAction, int? value = null, int? maxValue = null,
                       int? minValue = null, int? defaultValue = null, string description = null)
        {
            Index = index;
            Value = value;
            MaxValue = maxValue;
            MinValue = minValue;
            DefaultValue = defaultValue;
            Flag = flag;
            // Without a description, index 7 is described as "Setting 7".
            Description = description ?? string.Format("Setting {0}", Index);
        }

        public int Index { get; }

        public int? Value { get; set; }

        public int? MinValue { get; set; }

        public int? MaxValue { get; set; }

        public int? DefaultValue { get; set; }

        public string Description { get; set; }

        public SettingFlag Flag { get; private set; }

        public void SetToBeUnavailable()
        {
            Flag = SettingFlag.Unavailable;
        }

        public void SetToBeCompleted()
        {
            Flag = SettingFlag.NoAction;
        }

        /// <summary>
        /// Stores the target value together with the Write flag, so a queued write always has a
        /// value to send.
        /// </summary>
        public void SetToBeWritten(int value)
        {
            Value = value;
            Flag = SettingFlag.Write;
        }

        public void SetToBeRead()
        {
            Flag = SettingFlag.ReadExplicitly;
        }

        public void SetToBeReadIfExists()
        {
            Flag = SettingFlag.ReadImplicitly;
        }

        public void SetToBeReset()
        {
            Flag = SettingFlag.WriteToDefaultExplicitly;
        }

        public void SetToBeResetIfExists()
        {
            Flag = SettingFlag.WriteToDefaultImplicitly;
        }

        public bool ToBeWritten()
        {
            return Flag == SettingFlag.Write;
        }

        public bool TeBeResetImplicitly()
        {
            return Flag == SettingFlag.WriteToDefaultImplicitly;
        }

        public bool ToBeResetExplicitly()
        {
            return Flag == SettingFlag.WriteToDefaultExplicitly;
        }

        public bool ToBeReset()
        {
            return ToBeResetExplicitly() || TeBeResetImplicitly();
        }

        public bool ToBeReadExplicitly()
        {
            return Flag == SettingFlag.ReadExplicitly;
        }

        public bool ToBeReadImplicitly()
        {
            return Flag == SettingFlag.ReadImplicitly;
        }

        public bool ToBeRead()
        {
            return ToBeReadExplicitly() || ToBeReadImplicitly();
        }

        /// <summary>
        /// True only for an explicit reset whose default is still unknown. The reset then reads the
        /// default before writing.
        /// </summary>
        public bool DefaultValueToBeReadExplicitly()
        {
            if (ToBeResetExplicitly())
                return !DefaultValue.HasValue;
            return false;
        }

        public bool DefaultValueToBeReadImplicitly()
        {
            if (TeBeResetImplicitly())
                return !DefaultValue.HasValue;
            return false;
        }

        public bool DefaultValueToBeRead()
        {
            return DefaultValueToBeReadExplicitly() || DefaultValueToBeReadImplicitly();
        }

        public Setting GetCopy()
        {
            // Copies every field, including the flag, into a new instance, so later flag or value
            // changes on either object do not affect the other.
            return new Setting(Index,Flag,Value,MaxValue,MinValue,DefaultValue,Description);
        }

        public override string ToString()
        {
            // Yields "Setting 3. Value: 7", or "Setting 3." when the value is null. Description is
            // not used.
            string value = string.Empty;
            if (Value.HasValue )
                value = string.Format(" Value: {0}", Value);
            return string.Format("Setting {0}.{1}",Index,value);
        }
    }
}
