/*
 * Builds and parses an MPC response telegram that reports a board's full current status as sixteen
 * fixed fields. The value constructor writes each field into a DataArrayCreator, stores it in a
 * property, then takes the payload as DataBytes and calls CreateMessage. The byte constructor
 * walks the received payload with a DataArrayConsumer in the same field order and widths. The two
 * sequences must stay in step: adding, removing or reordering a field in one without the other
 * shifts every later field. ToString then prints all fields after the base text.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Hoist.HelperClasses;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetMdAllCurrentStatusResponse : Message
    {
        #region Constructors
        /// <summary>
        /// Each argument is appended to the payload in parameter order and also kept in its
        /// matching read-only property, so the properties and the encoded bytes describe the same
        /// values.
        /// </summary>
        public GetMdAllCurrentStatusResponse(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, MdBoardAddress Board, GetType GetType, short PositionInMpg, short SpeedInMpg, ushort TachoInterval, ushort TachoInterval2, int CurrentWatt, short TotalPowerKw, ushort TotalPowerCurrentKw, short GainMwPerKg, short OffterWatt, uint OverloadLimitWatt, ushort ClimbeCurrentLog, ushort LogSpeedMpgMin, ushort SlipCurrentLog, ushort LogTimeMs) : base(destinationAddress, sourceAddress)
        {
			TelegramType = TelegramType.MpcResponse;

            // TelegramType is set just above because it is passed here along with message type
            // 10037; moving the assignment below this line would hand the creator the default
            // telegram type.
            var DataArrayCreator = new DataArrayCreator((MessageType)10037, TelegramType);
            DataArrayCreator.AddByte((byte)Board);
			this.Board = Board;
			DataArrayCreator.AddByte((byte)GetType);
			this.GetType = GetType;
			DataArrayCreator.AddSignedWord(PositionInMpg);
			this.PositionInMpg = PositionInMpg;
			DataArrayCreator.AddSignedWord(SpeedInMpg);
			this.SpeedInMpg = SpeedInMpg;
			DataArrayCreator.AddWord(TachoInterval);
			this.TachoInterval = TachoInterval;
			DataArrayCreator.AddWord(TachoInterval2);
			this.TachoInterval2 = TachoInterval2;
			// CurrentWatt and OverloadLimitWatt are the only 32-bit fields; the signed or unsigned
			// writer is chosen to match each property's C# type.
			DataArrayCreator.AddSignedDoubleWord(CurrentWatt);
			this.CurrentWatt = CurrentWatt;
			DataArrayCreator.AddSignedWord(TotalPowerKw);
			this.TotalPowerKw = TotalPowerKw;
			DataArrayCreator.AddWord(TotalPowerCurrentKw);
			this.TotalPowerCurrentKw = TotalPowerCurrentKw;
			DataArrayCreator.AddSignedWord(GainMwPerKg);
			this.GainMwPerKg = GainMwPerKg;
			DataArrayCreator.AddSignedWord(OffterWatt);
			this.OffterWatt = OffterWatt;
			DataArrayCreator.AddDoubleWord(OverloadLimitWatt);
			this.OverloadLimitWatt = OverloadLimitWatt;
			DataArrayCreator.AddWord(ClimbeCurrentLog);
			this.ClimbeCurrentLog = ClimbeCurrentLog;
			DataArrayCreator.AddWord(LogSpeedMpgMin);
			this.LogSpeedMpgMin = LogSpeedMpgMin;
			DataArrayCreator.AddWord(SlipCurrentLog);
			this.SlipCurrentLog = SlipCurrentLog;
			DataArrayCreator.AddWord(LogTimeMs);
			this.LogTimeMs = LogTimeMs;



            // Only this constructor calls CreateMessage, and it does so after DataBytes holds the
            // whole payload; the parsing constructor leaves the received bytes as they are.
            DataBytes = DataArrayCreator.DataBytes;
            CreateMessage();
        }

        public GetMdAllCurrentStatusResponse(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            // The as cast keeps a reference to the caller's list rather than copying it, and the
            // consumer below reads from that same DataBytes.
            DataBytes = dataBytes as System.Collections.Generic.List<byte>;

            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Reads mirror the writes in the value constructor one for one. Casting a byte to an
            // enum does not check that the value is defined, so unknown board or type codes pass
            // through as raw numbers.
            this.Board = (Enums.MdBoardAddress)dataArrayConsumer.GetByte();
			this.GetType = (Enums.GetType)dataArrayConsumer.GetByte();
			this.PositionInMpg = dataArrayConsumer.GetSignedWord();
			this.SpeedInMpg = dataArrayConsumer.GetSignedWord();
			this.TachoInterval = dataArrayConsumer.GetWord();
			this.TachoInterval2 = dataArrayConsumer.GetWord();
			this.CurrentWatt = dataArrayConsumer.GetSignedDoubleWord();
			this.TotalPowerKw = dataArrayConsumer.GetSignedWord();
			this.TotalPowerCurrentKw = dataArrayConsumer.GetWord();
			this.GainMwPerKg = dataArrayConsumer.GetSignedWord();
			this.OffterWatt = dataArrayConsumer.GetSignedWord();
			this.OverloadLimitWatt = dataArrayConsumer.GetDoubleWord();
			this.ClimbeCurrentLog = dataArrayConsumer.GetWord();
			this.LogSpeedMpgMin = dataArrayConsumer.GetWord();
			this.SlipCurrentLog = dataArrayConsumer.GetWord();
			this.LogTimeMs = dataArrayConsumer.GetWord();


        }
        #endregion

        #region Public properties
        public MdBoardAddress Board { get; }

		/// <summary>
		/// Within this class, and on references typed as this class, the name GetType resolves to
		/// this enum property and hides object.GetType().
		/// </summary>
		public GetType GetType { get; }

		public short PositionInMpg { get; }

		public short SpeedInMpg { get; }

		public ushort TachoInterval { get; }

		public ushort TachoInterval2 { get; }

		public int CurrentWatt { get; }

		public short TotalPowerKw { get; }

		public ushort TotalPowerCurrentKw { get; }

		public short GainMwPerKg { get; }

		public short OffterWatt { get; }

		public uint OverloadLimitWatt { get; }

		public ushort ClimbeCurrentLog { get; }

		public ushort LogSpeedMpgMin { get; }

		public ushort SlipCurrentLog { get; }

		public ushort LogTimeMs { get; }

		#endregion

		#region Public methods
		/// <summary>
		/// Lists every field as name and value after the base text; GetType here prints the enum
		/// property, not the runtime type.
		/// </summary>
		public override string ToString()
        {
			return $"{base.ToString()}, " +
				$"{nameof(Board)}: {Board}, " +
				$"{nameof(GetType)}: {GetType}, " +
				$"{nameof(PositionInMpg)}: {PositionInMpg}, " +
				$"{nameof(SpeedInMpg)}: {SpeedInMpg}, " +
				$"{nameof(TachoInterval)}: {TachoInterval}, " +
				$"{nameof(TachoInterval2)}: {TachoInterval2}, " +
				$"{nameof(CurrentWatt)}: {CurrentWatt}, " +
				$"{nameof(TotalPowerKw)}: {TotalPowerKw}, " +
				$"{nameof(TotalPowerCurrentKw)}: {TotalPowerCurrentKw}, " +
				$"{nameof(GainMwPerKg)}: {GainMwPerKg}, " +
				$"{nameof(OffterWatt)}: {OffterWatt}, " +
				$"{nameof(OverloadLimitWatt)}: {OverloadLimitWatt}, " +
				$"{nameof(ClimbeCurrentLog)}: {ClimbeCurrentLog}, " +
				$"{nameof(LogSpeedMpgMin)}: {LogSpeedMpgMin}, " +
				$"{nameof(SlipCurrentLog)}: {SlipCurrentLog}, " +
				$"{nameof(LogTimeMs)}: {LogTimeMs}";
        }
		#endregion
	}
}
