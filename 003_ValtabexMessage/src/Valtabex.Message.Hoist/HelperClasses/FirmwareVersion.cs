/*
 * Holds a firmware version made of four single-byte fields plus a 32-bit build number. One
 * constructor decodes it from a telegram payload, the other rebuilds it from JSON, and
 * AddClassBytes writes it back. The reading constructor and AddClassBytes walk the same order,
 * Major, Minor, Bugfix, Type, then Build, which consumes 8 bytes on the read side. A change to one
 * of them must be mirrored in the other.
 */
using System;
using System.Runtime.CompilerServices;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.HelperClasses
{
    public class FirmwareVersion
    {
        public FirmwareVersion(DataArrayConsumer dataArrayConsumer)
        {
            Major = dataArrayConsumer.GetByte();
            Minor = dataArrayConsumer.GetByte();
            Bugfix = dataArrayConsumer.GetByte();

            // The cast does not check the value, so a byte with no matching FirmwareType member
            // still produces a Type holding that number.
            Type = (FirmwareType) dataArrayConsumer.GetByte();
            Build = dataArrayConsumer.GetDoubleWord();
        }

        /// <summary>
        /// Newtonsoft.Json calls this constructor when deserializing and matches JSON properties to
        /// parameters by name, which is why the parameters are spelled like the properties.
        /// </summary>
        [JsonConstructor]
        public FirmwareVersion(byte Major, byte Minor, byte Bugfix, FirmwareType Type, UInt32 Build)
        {
            this.Major = Major;
            this.Minor = Minor;
            this.Bugfix = Bugfix;
            this.Type = Type;
            this.Build = Build;
        }

        #region GDC parser methods

        public void AddClassBytes(DataArrayCreator dataArray)
        {
            dataArray.AddByte(Major);
            dataArray.AddByte(Minor);
            dataArray.AddByte(Bugfix);

            dataArray.AddByte((byte) Type);
            dataArray.AddDoubleWord(Build);
        }

        #endregion

        #region Class properties

        public byte Major { get; }
        public byte Minor { get; }
        public byte Bugfix { get; }
        public FirmwareType Type { get; }
        public UInt32 Build { get; }

        #endregion

        #region Class helper methods

        /// <summary>
        /// The as cast turns null or any other type into a false result; otherwise all five fields
        /// must be equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var firmwareVersion = obj as FirmwareVersion;
            return firmwareVersion != null &&
                   (Major == firmwareVersion.Major) && (Minor == firmwareVersion.Minor) &&
                   (Bugfix == firmwareVersion.Bugfix) && (Type == firmwareVersion.Type) &&
                   (Build == firmwareVersion.Build);
        }

        public override string ToString()
        {
            return base.ToString() + ", " + string.Format("Major: {0}, ", Major) +
                   string.Format("Minor: {0}, ", Minor) + string.Format("Bugfix: {0}, ", Bugfix) +
                   string.Format("Type: {0}, ", Type) + string.Format("Build: {0}", Build);
        }

        #endregion
    }
}
