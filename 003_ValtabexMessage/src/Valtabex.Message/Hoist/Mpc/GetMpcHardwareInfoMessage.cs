/*
 * Builds or parses the MPC request for hardware information, with GetMpcHardwareInfoResponse named
 * as the reply. It has no data fields. The sending constructor gives only the message type to
 * DataArrayCreator and calls CreateMessage, and the receiving constructor keeps the received bytes
 * without parsing them.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Hoist.HelperClasses;
using System.Collections.Generic;
using System;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetMpcHardwareInfoMessage : RequestMessage
    {
        #region Public constants

		#endregion

		#region Constructors

        /// <summary>
        /// Three attempts and 1000 ms are the per-type values the RequestMessage base reads for
        /// this request.
        /// </summary>
        protected override int DefaultAttempts { get => 3; }
        protected override int DefaultTimeMs { get => 1000; }
        protected override Type DefaultResponse => typeof(GetMpcHardwareInfoResponse);

        public GetMpcHardwareInfoMessage(Enums.DestinationAddress destinationAddress) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            var DataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_MPC_HARDWARE_INFO, TelegramType);


            DataBytes = DataArrayCreator.DataBytes;
            CreateMessage();
        }

        public GetMpcHardwareInfoMessage(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            DataBytes = dataBytes as System.Collections.Generic.List<byte>;
        }

		#endregion

		#region Public methods
        public override string ToString()
        {
			return $"{base.ToString()}";
        }
		#endregion
	}
}
