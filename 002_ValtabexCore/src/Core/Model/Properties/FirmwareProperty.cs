namespace Valtabex.Core.Model.Properties
{
    using System.Collections.Generic;
    using System.Linq;
    using Valtabex.Core.Enums;

    public class FirmwareProperty : IWriteProperty
    {
        public FirmwareProperty(IReadOnlyDictionary<int, byte> rawBytes)
        {
            // Both constructors go through Write, so a new instance always starts with IsWritten
            // false.
            this.Write(rawBytes);
        }

        public FirmwareProperty(IReadOnlyDictionary<int, byte> rawBytes, IReadOnlyDictionary<int, byte> preloader)
        {
            this.Write(rawBytes, preloader);
        }

        public IReadOnlyDictionary<int, byte> RawBytes { get; private set; }

        public IReadOnlyDictionary<int, byte> PreloaderRawBytes { get; private set; }

        public PropertyType Type
        {
            get
            {
                return PropertyType.Firmware;
            }
        }

        public string Value
        {
            get
            {
                // Only the byte values are formatted; the keys are ignored. Each value becomes
                // lowercase hex with at least one digit, taken in the dictionary's enumeration
                // order, so values 0x05 and 0xAB give "0x5 0xab".
                return string.Join(" ", this.RawBytes.Select(x => $"0x{x.Value:x1}"));
            }
        }

        public bool IsWritten { get; set; }

        public void Write(IReadOnlyDictionary<int, byte> rawBytes)
        {
            this.RawBytes = rawBytes;
            // Drops any preloader left by an earlier two-argument Write, so HasPreloader returns
            // false after this call.
            this.PreloaderRawBytes = null;
            this.IsWritten = false;
        }

        public void Write(IReadOnlyDictionary<int, byte> rawBytes, IReadOnlyDictionary<int, byte> preloader)
        {
            this.RawBytes = rawBytes;
            this.PreloaderRawBytes = preloader;
            this.IsWritten = false;
        }

        public override string ToString()
        {
            return $"Firmware. Size: {this.RawBytes.Count}; IsWritten: {this.IsWritten}";
        }

        public bool HasPreloader()
        {
            return this.PreloaderRawBytes != null;
        }

        public int GetPreloaderSize()
        {
            if (!this.HasPreloader())
            {
                return 0;
            }

            return this.PreloaderRawBytes.Count;
        }

        public int GetTotalSize()
        {
            // Counts entries, not a key range: 100 image bytes plus a 20-byte preloader give 120,
            // and with no preloader the result is 100.
            return this.RawBytes.Count + this.GetPreloaderSize();
        }
    }
}
