/*
 * Holds the bootloader version as text. It starts empty and unread, and Read stores a 16-bit
 * version number in decimal and marks the value as read.
 */
namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public class BootloaderVersionProperty : IReadProperty
    {
        public BootloaderVersionProperty()
        {
            this.Value = string.Empty;
            this.IsRead = false;
        }

        public PropertyType Type
        {
            get
            {
                return PropertyType.BootloaderVersion;
            }
        }

        public string Value { get; private set; }

        public bool IsRead { get; set; }

        /// <summary>
        /// For example, 258 gives Value "258". IsRead has a public setter, so a caller can also
        /// clear the read flag without changing Value.
        /// </summary>
        public void Read(ushort versionNumber)
        {
            this.Value = versionNumber.ToString();
            this.IsRead = true;
        }

        public override string ToString()
        {
            return $"Bootloader version. Value: {this.Value}; IsRead: {this.IsRead}";
        }
    }
}
