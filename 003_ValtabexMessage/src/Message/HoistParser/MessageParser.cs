namespace Valtabex.Message.HoistParser
{
    using Valtabex.Message.Enums;
    using System;
    using System.Collections.Generic;

    public static partial class MessageParser
    {
        private static MessageType GetMessageType(List<byte> messageBytes, bool isMpcMessage)
        {
            //Decide on message-type. If it is a MPC message, it contains information which message to decode
            if (isMpcMessage)
            {
                return ((MessageType)BitConverter.ToUInt16(messageBytes.GetRange(5, 2).ToArray(), 0));
            }
            return (MessageType)messageBytes[5];
        }
    }
}
