namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;
    using Valtabex.Message.Enums;

    public class BandProperty : IReadProperty, IWriteProperty
    {
        public BandProperty()
        {
            this.IsRead = false;
            this.IsWritten = true;
        }

        public BandProperty(WifiBand band)
        {
            this.Band = band;
            this.IsRead = true;
            this.IsWritten = false;
        }

        public PropertyType Type
        {
            get
            {
                return PropertyType.WiFiBand;
            }
        }

        public string Value
        {
            get
            {
                // Gives the name of the enum member, or the number as text when the value matches
                // no named member.
                return this.Band.ToString();
            }
        }

        public bool IsRead { get; set; }

        public bool IsWritten { get; set; }

        /// <summary>
        /// Setting the band directly leaves both flags unchanged.
        /// </summary>
        public WifiBand Band { get; set; }

        public override string ToString()
        {
            return $"WiFi band. \"{this?.Value}\"; IsRead: {this.IsRead}; IsWritten {this.IsWritten}";
        }
    }
}
