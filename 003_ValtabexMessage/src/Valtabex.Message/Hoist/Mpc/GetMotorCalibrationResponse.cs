/*
 * Carries the motor calibration values: a gain, an offset and an overload limit, with no board
 * address. The value constructor appends them to a DataArrayCreator in that order and calls
 * CreateMessage. The byte constructor reads them back in the same order: word, word, double word.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Hoist.HelperClasses;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetMotorCalibrationResponse : Message
    {
        #region Constructors
        public GetMotorCalibrationResponse(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, ushort GainMwPerKg, ushort OffsetWatt, uint OverloadLimitWatt) : base(destinationAddress, sourceAddress)
        {
			TelegramType = TelegramType.MpcResponse;

            var DataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_MOTOR_CALIBRATION, TelegramType);
            // Gain and offset are ushort words, limited to 0 to 65535. The overload limit is a
            // uint double word, so it can go beyond that range, for example 70000.
            DataArrayCreator.AddWord(GainMwPerKg);
			this.GainMwPerKg = GainMwPerKg;
			DataArrayCreator.AddWord(OffsetWatt);
			this.OffsetWatt = OffsetWatt;
			DataArrayCreator.AddDoubleWord(OverloadLimitWatt);
			this.OverloadLimitWatt = OverloadLimitWatt;



            DataBytes = DataArrayCreator.DataBytes;
            CreateMessage();
        }

        public GetMotorCalibrationResponse(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as System.Collections.Generic.List<byte>;

            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Reading starts with GainMwPerKg because, unlike the board-specific replies, this
            // payload has no leading board byte.
            this.GainMwPerKg = dataArrayConsumer.GetWord();
			this.OffsetWatt = dataArrayConsumer.GetWord();
			this.OverloadLimitWatt = dataArrayConsumer.GetDoubleWord();


        }
        #endregion

        #region Public properties
        public ushort GainMwPerKg { get; }

		public ushort OffsetWatt { get; }

		public uint OverloadLimitWatt { get; }

		#endregion

		#region Public methods
		public override string ToString()
        {
			return $"{base.ToString()}, " +
				$"{nameof(GainMwPerKg)}: {GainMwPerKg}, " +
				$"{nameof(OffsetWatt)}: {OffsetWatt}, " +
				$"{nameof(OverloadLimitWatt)}: {OverloadLimitWatt}";
        }
		#endregion
	}
}
