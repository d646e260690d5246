/*
 * Represents the reply to GetMdMotorStatusMessage: a board address followed by a supply flag,
 * current, voltage, motor state, two brake flags and three raw status bytes. The value constructor
 * appends each field to a DataArrayCreator under the same message type the request uses, then
 * calls CreateMessage. The byte constructor reads the fields back in identical order with
 * DataArrayConsumer. This field sequence is the wire layout, so the two constructors must change
 * together.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Hoist.HelperClasses;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetMdMotorStatusResponse : Message
    {
        #region Constructors
        public GetMdMotorStatusResponse(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, MdBoardAddress Board, bool Safe24VOk, ushort MotorCurrent, ushort MotorVoltage, MotorStatus MotorStatus, bool BrakeReleased, bool BrakePwmEnabled, byte Drv8705sIcStat1, byte Drv8705sIcStat2, byte Drv8705sVgsVdsStat) : base(destinationAddress, sourceAddress)
        {
			// TelegramType has to be set before the creator is made, because its value is passed
			// to DataArrayCreator.
			TelegramType = TelegramType.MpcResponse;

            var DataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_MD_MOTOR_STATUS, TelegramType);
            DataArrayCreator.AddByte((byte)Board);
			this.Board = Board;
			DataArrayCreator.AddBool(Safe24VOk);
			this.Safe24VOk = Safe24VOk;
			// MotorCurrent and MotorVoltage are ushort values written as words, so each is limited
			// to 0 to 65535, and no scaling is applied here.
			DataArrayCreator.AddWord(MotorCurrent);
			this.MotorCurrent = MotorCurrent;
			DataArrayCreator.AddWord(MotorVoltage);
			this.MotorVoltage = MotorVoltage;
			DataArrayCreator.AddByte((byte)MotorStatus);
			this.MotorStatus = MotorStatus;
			DataArrayCreator.AddBool(BrakeReleased);
			this.BrakeReleased = BrakeReleased;
			DataArrayCreator.AddBool(BrakePwmEnabled);
			this.BrakePwmEnabled = BrakePwmEnabled;
			// The three trailing bytes are stored and written unchanged; this class does not split
			// them into bits.
			DataArrayCreator.AddByte(Drv8705sIcStat1);
			this.Drv8705sIcStat1 = Drv8705sIcStat1;
			DataArrayCreator.AddByte(Drv8705sIcStat2);
			this.Drv8705sIcStat2 = Drv8705sIcStat2;
			DataArrayCreator.AddByte(Drv8705sVgsVdsStat);
			this.Drv8705sVgsVdsStat = Drv8705sVgsVdsStat;



            DataBytes = DataArrayCreator.DataBytes;
            CreateMessage();
        }

        public GetMdMotorStatusResponse(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as System.Collections.Generic.List<byte>;

            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // The reads must mirror the write order: byte, bool, word, word, byte, bool, bool,
            // byte, byte, byte. Reading a word where a bool was written would shift every later
            // field.
            this.Board = (Enums.MdBoardAddress)dataArrayConsumer.GetByte();
			this.Safe24VOk = dataArrayConsumer.GetBool();
			this.MotorCurrent = dataArrayConsumer.GetWord();
			this.MotorVoltage = dataArrayConsumer.GetWord();
			// The enum cast does not check the byte. A value with no MotorStatus member is kept as
			// a plain number and prints that way in ToString.
			this.MotorStatus = (Enums.MotorStatus)dataArrayConsumer.GetByte();
			this.BrakeReleased = dataArrayConsumer.GetBool();
			this.BrakePwmEnabled = dataArrayConsumer.GetBool();
			this.Drv8705sIcStat1 = dataArrayConsumer.GetByte();
			this.Drv8705sIcStat2 = dataArrayConsumer.GetByte();
			this.Drv8705sVgsVdsStat = dataArrayConsumer.GetByte();


        }
        #endregion

        #region Public properties
        public MdBoardAddress Board { get; }

		public bool Safe24VOk { get; }

		public ushort MotorCurrent { get; }

		public ushort MotorVoltage { get; }

		public MotorStatus MotorStatus { get; }

		public bool BrakeReleased { get; }

		public bool BrakePwmEnabled { get; }

		public byte Drv8705sIcStat1 { get; }

		public byte Drv8705sIcStat2 { get; }

		public byte Drv8705sVgsVdsStat { get; }

		#endregion

		#region Public methods
		/// <summary>
		/// Lists every field in wire order after the base text, so a logged reply shows the whole
		/// decoded payload.
		/// </summary>
		public override string ToString()
        {
			return $"{base.ToString()}, " +
				$"{nameof(Board)}: {Board}, " +
				$"{nameof(Safe24VOk)}: {Safe24VOk}, " +
				$"{nameof(MotorCurrent)}: {MotorCurrent}, " +
				$"{nameof(MotorVoltage)}: {MotorVoltage}, " +
				$"{nameof(MotorStatus)}: {MotorStatus}, " +
				$"{nameof(BrakeReleased)}: {BrakeReleased}, " +
				$"{nameof(BrakePwmEnabled)}: {BrakePwmEnabled}, " +
				$"{nameof(Drv8705sIcStat1)}: {Drv8705sIcStat1}, " +
				$"{nameof(Drv8705sIcStat2)}: {Drv8705sIcStat2}, " +
				$"{nameof(Drv8705sVgsVdsStat)}: {Drv8705sVgsVdsStat}";
        }
		#endregion
	}
}
