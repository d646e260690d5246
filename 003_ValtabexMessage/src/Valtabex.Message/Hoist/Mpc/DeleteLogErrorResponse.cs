/*
 * Builds and wraps the MPC response to MPC_MESSAGE_DELETE_LOG_ERROR, an acknowledgement with no
 * payload fields. It is the type named by DeleteLogErrorMessage.DefaultResponse. The building
 * constructor ends with CreateMessage, and the second constructor keeps received bytes as they
 * are.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.Mpc
{
    public class DeleteLogErrorResponse : Message
    {
        public DeleteLogErrorResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            // The creator gets the same MessageType value as DeleteLogErrorMessage; only
            // TelegramType differs between request and reply.
            DataArrayCreator dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_DELETE_LOG_ERROR, TelegramType);

            DataBytes = dataArrayCreator.DataBytes;
            
            CreateMessage();
        }
        
        public DeleteLogErrorResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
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
