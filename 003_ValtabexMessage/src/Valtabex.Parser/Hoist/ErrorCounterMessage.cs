using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class ErrorCounterMessage : Message
    {

        /// <summary>
        /// Constructs a new object based on the provided values
        /// </summary>
        /// <param name="destination">Address of the intended receiver</param>
        /// <param name="sourceAddress">The sender of the message</param>
        public ErrorCounterMessage(DestinationAddress destination, SourceAddress sourceAddress, byte flag, byte errorCounter)
          : base(destination, sourceAddress)
        {
            var temp = new DataArrayCreator(MessageType.Errorcounter);

            temp.AddByte(flag);
            temp.AddByte(errorCounter);

            Flag = flag;
            ErrorCounter = errorCounter;

            DataBytes = temp.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Constructor designed to create a new message based on incomming data.
        /// </summary>
        /// <param name="destination">Address of the intended receiver</param>
        /// <param name="source">The sender of the message</param>
        /// <param name="dataBytes">the byte array to create the message from.</param>
        public ErrorCounterMessage(DestinationAddress destination, SourceAddress source, IEnumerable<byte> dataBytes)
          : base(destination, source)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            var consumer = new DataArrayConsumer(DataBytes);

            Flag = consumer.GetByte();
            ErrorCounter = consumer.GetByte();
        }

        public byte Flag { get; }


        public byte ErrorCounter { get; }

        /// <summary>
        /// Overrides the ToString function to provide more human readable output.
        /// </summary>
        /// <returns>a string describing the message</returns>
        public override string ToString()
        {
            return string.Format($"{base.ToString()}, Flag: {Flag}, ErrorCounter: {ErrorCounter}");
        }
    }
}
