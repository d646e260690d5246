/*
 * Builds and decodes the reply to the training-time request. The reply carries no fields: the
 * creating constructor gives the DataArrayCreator only the message type
 * MPC_MESSAGE_SET_TRAINING_TIME and the telegram type, and the parsing constructor just keeps the
 * received bytes.
 */
using System.Collections.Generic;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.Mpc;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetTrainingTimeResponse : Message
    {



        /// <summary>
        /// Constructor used to create a response
        /// </summary>
        public SetTrainingTimeResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress,
           sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            // No Add calls follow, so DataBytes comes only from what the creator builds from these
            // two arguments.
            DataArrayCreator creator = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_TRAINING_TIME, TelegramType);

            DataBytes = creator.DataBytes;
            // Called after DataBytes is set, as in every creating constructor here.
            CreateMessage();
        }

        /// <summary>
        /// Constructor used to parse a request or response
        /// </summary>
        public SetTrainingTimeResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress,
           sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            // No consumer is built because there are no fields to read. The as-cast still yields
            // null for a non-List input.
            DataBytes = dataBytes as List<byte>;
        }


        public override string ToString()
        {
            // With no fields, the output is just the base text.
            return base.ToString() + "";
        }
    }
}
