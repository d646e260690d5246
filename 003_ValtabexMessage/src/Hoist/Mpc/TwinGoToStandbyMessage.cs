/*
 * Describes the MPC request that puts a twin into standby, with no fields. The building
 * constructor makes a payload from the message type alone and calls CreateMessage. The parsing
 * constructor stores the received list and reads nothing from it.
 */
namespace Valtabex.Message.Hoist.Mpc
{
    using Valtabex.Message.Enums;
    using Valtabex.Message.HoistParser;
    using System;
    using System.Collections.Generic;

    public class TwinGoToStandbyMessage : RequestMessage
    {
        /// <summary>
        /// These overrides give the RequestMessage base the values 3 and 1000, with
        /// TwinGoToStandbyResponse as the expected reply type.
        /// </summary>
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(TwinGoToStandbyResponse);

        public TwinGoToStandbyMessage(DestinationAddress destinationAddress)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            DataArrayCreator dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_TWIN_GO_TO_STANDBY, TelegramType);

            DataBytes = dataArray.DataBytes;

            CreateMessage();
        }

        public TwinGoToStandbyMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            DataBytes = dataBytes as List<byte>;
        }

        public override string ToString()
        {
            return base.ToString() + "";
        }
    }
}
