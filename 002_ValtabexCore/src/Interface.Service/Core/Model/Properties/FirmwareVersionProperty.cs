namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class FirmwareVersionProperty : IReadProperty
    {
        public FirmwareVersionProperty()
        {
            this.Value = string.Empty;
            this.IsRead = false;
        }

        public FirmwareVersionProperty(int version)
        {
            this.Read(version);
        }

        public PropertyType Type
        {
            get
            {
                return PropertyType.FirmwareVersion;
            }
        }

        public string Value { get; private set; }

        public bool IsRead { get; set; }

        public void Read(int versionNumber)
        {
            // The version is kept only as text: 1203 becomes "1203", and the int itself is not
            // stored.
            this.Value = versionNumber.ToString();
            this.IsRead = true;
        }

        public override string ToString()
        {
            return $"Firmware version. Value: {this.Value}; IsRead: {this.IsRead}";
        }
    }
}
