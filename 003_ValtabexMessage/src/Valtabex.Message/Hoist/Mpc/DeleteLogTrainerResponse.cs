/*
 * Builds and wraps the MPC response to MPC_MESSAGE_DELETE_LOG_TRAINER, an empty-payload reply that
 * DeleteLogTrainerMessage names as its response type. The first constructor produces bytes through
 * DataArrayCreator and CreateMessage. The second constructor keeps received bytes as DataBytes.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.Mpc
{
    public class DeleteLogTrainerResponse : Message
    {
        public DeleteLogTrainerResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataArrayCreator dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_DELETE_LOG_TRAINER, TelegramType);

            DataBytes = dataArrayCreator.DataBytes;
            
            CreateMessage();
        }
        
        /// <summary>
        /// Nothing is decoded here because the reply carries no fields beyond what the creator
        /// writes for the type.
        /// </summary>
        public DeleteLogTrainerResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            
            DataBytes = dataBytes as List<byte>;
        }

        public override string ToString()
        {
            return base.ToString() ?? "";
        }
    }
}
