/*
 * Carries a motor-status reply as a fixed-layout payload and converts it in both directions. The
 * field constructor checks each array against its length constant, appends the values to a
 * DataArrayCreator in a fixed order, and then finishes the frame with CreateMessage. That order is
 * two motor currents, two brake flags, the PWM flag, and then three pairs of status bytes. The
 * byte constructor reads the same fields back through a DataArrayConsumer in the same order, so
 * the two sequences must change together whenever a field is added or moved. Both constructors set
 * TelegramType to ScResponse before they build or read.
 */
#pragma warning disable CS1591

using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;

using Valtabex.Message.Enums;
using Valtabex.Message.Enums.Sc;
using Valtabex.Message.Exceptions;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    #region Response
    public partial class GetMotorStatusResponse : Message
    {
        public GetMotorStatusResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
                    ushort[] MotorCurrent, bool[] BrakeReleased, bool BrakePwmEnabled, byte[] Drv8705sIcStat1,
                    byte[] Drv8705sIcStat2, byte[] Drv8705sVgsVdsStat) :
            base(destinationAddress, sourceAddress)
        {
            // TelegramType is set before the creator is made because it is passed to
            // DataArrayCreator along with the message type.
            TelegramType = TelegramType.ScResponse;

            var data = new DataArrayCreator(MessageType.SC_MESSAGE_GET_MOTOR_STATUS, TelegramType);

            // An array of any other length throws before any of its values are appended; for
            // example, a three-element MotorCurrent fails and reports the expected length 2.
            if (MotorCurrent.Length != MotorCurrentMaxLength)
                throw new ArgumentException("MotorCurrent has length of " + MotorCurrent.Length + ", the expected length is " + MotorCurrentMaxLength);
            foreach(var val in MotorCurrent){
                data.AddWord(val);
            }
            this.MotorCurrent = MotorCurrent;
            if (BrakeReleased.Length != BrakeReleasedMaxLength)
                throw new ArgumentException("BrakeReleased has length of " + BrakeReleased.Length + ", the expected length is " + BrakeReleasedMaxLength);
            foreach(var val in BrakeReleased){
                data.AddBool(val);
            }
            this.BrakeReleased = BrakeReleased;
            // A single flag with no length check, placed between the brake array and the
            // status-byte arrays.
            data.AddBool(BrakePwmEnabled);
            this.BrakePwmEnabled = BrakePwmEnabled;
            if (Drv8705sIcStat1.Length != Drv8705sIcStat1MaxLength)
                throw new ArgumentException("Drv8705sIcStat1 has length of " + Drv8705sIcStat1.Length + ", the expected length is " + Drv8705sIcStat1MaxLength);
            foreach(var val in Drv8705sIcStat1){
                data.AddByte(val);
            }
            this.Drv8705sIcStat1 = Drv8705sIcStat1;
            if (Drv8705sIcStat2.Length != Drv8705sIcStat2MaxLength)
                throw new ArgumentException("Drv8705sIcStat2 has length of " + Drv8705sIcStat2.Length + ", the expected length is " + Drv8705sIcStat2MaxLength);
            foreach(var val in Drv8705sIcStat2){
                data.AddByte(val);
            }
            this.Drv8705sIcStat2 = Drv8705sIcStat2;
            if (Drv8705sVgsVdsStat.Length != Drv8705sVgsVdsStatMaxLength)
                throw new ArgumentException("Drv8705sVgsVdsStat has length of " + Drv8705sVgsVdsStat.Length + ", the expected length is " + Drv8705sVgsVdsStatMaxLength);
            foreach(var val in Drv8705sVgsVdsStat){
                data.AddByte(val);
            }
            this.Drv8705sVgsVdsStat = Drv8705sVgsVdsStat;

            // DataBytes is taken from the creator only after every field has been appended, and
            // CreateMessage runs last; this constructor calls it, while the parsing constructor
            // does not.
            DataBytes = data.DataBytes;
            CreateMessage();
        }

        public GetMotorStatusResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
            base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            // The as cast keeps dataBytes only when it is a List<byte>; any other sequence leaves
            // DataBytes null, so callers pass a List<byte>.
            DataBytes = dataBytes as List<byte>;
            var data = new DataArrayConsumer(DataBytes, TelegramType);
            // Each read advances the consumer, so these lines mirror the append order above; the
            // array sizes come from the same constants the field constructor checks.
            MotorCurrent = data.GetWordArray(MotorCurrentMaxLength).ToArray();
            BrakeReleased = data.GetBoolArray(BrakeReleasedMaxLength).ToArray();
            BrakePwmEnabled = data.GetBool();
            Drv8705sIcStat1 = data.GetByteArray(Drv8705sIcStat1MaxLength).ToArray();
            Drv8705sIcStat2 = data.GetByteArray(Drv8705sIcStat2MaxLength).ToArray();
            Drv8705sVgsVdsStat = data.GetByteArray(Drv8705sVgsVdsStatMaxLength).ToArray();
        }

        /// <summary>
        /// The Description value matches MotorCurrentMaxLength and records the fixed element count
        /// of this array.
        /// </summary>
        [Description("2")]
        public ushort[] MotorCurrent { get; }
        [Description("2")]
        public bool[] BrakeReleased { get; }
        public bool BrakePwmEnabled { get; }
        [Description("2")]
        public byte[] Drv8705sIcStat1 { get; }
        [Description("2")]
        public byte[] Drv8705sIcStat2 { get; }
        [Description("2")]
        public byte[] Drv8705sVgsVdsStat { get; }
        public override string ToString()
        {
            // Arrays are flattened with string.Join, so MotorCurrent {10, 20} prints as
            // "MotorCurrent: 10, 20".
            return base.ToString() + 
                ", MotorCurrent: " + string.Join(", ", MotorCurrent) +
                ", BrakeReleased: " + string.Join(", ", BrakeReleased) +
                $", BrakePwmEnabled: {BrakePwmEnabled}, " +
                "Drv8705sIcStat1: " + string.Join(", ", Drv8705sIcStat1) +
                ", Drv8705sIcStat2: " + string.Join(", ", Drv8705sIcStat2) +
                ", Drv8705sVgsVdsStat: " + string.Join(", ", Drv8705sVgsVdsStat);
        }

        #region Constants
        /// <summary>
        /// Each constant is both the required input length and the number of elements read back, so
        /// changing one alters the payload layout on both sides.
        /// </summary>
        const int MotorCurrentMaxLength = 2;
        const int BrakeReleasedMaxLength = 2;
        const int Drv8705sIcStat1MaxLength = 2;
        const int Drv8705sIcStat2MaxLength = 2;
        const int Drv8705sVgsVdsStatMaxLength = 2;
        #endregion

    }
    #endregion
}
