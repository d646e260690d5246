using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    /// <summary>
    /// Message representing a Stop Move message. This packet is sent in order to instruct a slave to stop a move
    /// 
    /// Master will in return respond with a StopMoveResponse where the backend program can accept or deny the input message.
    /// </summary>
    public class StopMoveMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(StopMoveResponse);

        public StopMoveMessage(DestinationAddress destinationAddress) : base(destinationAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_STOP_MOVE);

            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public StopMoveMessage(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
        }
    }
}
