using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    /// <summary>
    /// Message representing a Tare message. This packet is sent in order to instruct a slave to take a tare weight
    /// 
    /// Master will in return respond with a TareResponse where the backend program can accept or deny the input message.
    /// </summary>
    public class TareMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(TareResponse);

        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public TareMessage(
            DestinationAddress destinationAddress, 
            SourceAddress sourceAddress)
            : this (destinationAddress)
        {
            SourceAddress = sourceAddress;
        }

        public TareMessage(
            DestinationAddress destinationAddress)
            : base(destinationAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_TARE);

            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public TareMessage(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
        }

        public override string ToString()
        {
            return $"{base.ToString()}";
        }
    }
}
