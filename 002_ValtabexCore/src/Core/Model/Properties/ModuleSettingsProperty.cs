namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;
    using Valtabex.Core.SettingsHandler;

    public class ModuleSettingsProperty : Settings, IReadProperty, IWriteProperty
    {
        public ModuleSettingsProperty(int numberOfSetting) : base(numberOfSetting)
        {
        }

        public ModuleSettingsProperty()
        {
        }

        public bool IsWritten
        {
            get
            {
                return !this.AnyToWrite();
            }
        }

        public bool IsRead
        {
            get
            {
                return !this.AnyToRead();
            }
        }

        public PropertyType Type
        {
            get
            {
                return PropertyType.ModuleSettings;
            }
        }

        public string Value
        {
            get
            {
                // Returns whatever the inherited ToString produces, because this class does not
                // override it.
                return this.ToString();
            }
        }
    }
}
