using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    /// <summary>
    /// messages containing the Event Logs
    /// </summary>
    public class EventMessage : Message
    {
        /// <summary>
        /// Constructs a new object based on the provided values
        /// </summary>
        /// <param name="destinationAddress">Address of the intended receiver</param>
        /// <param name="sourceAddress">The sender of the message</param>
        public EventMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte address, ushort errorCode)
          : base(destinationAddress, sourceAddress)
        {
            var temp = new DataArrayCreator(MessageType.Eventmessage);

            temp.AddByte(address);
            Address = address;

            temp.AddWord(errorCode);
            ErrorCode = errorCode;

            DataBytes = temp.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Constructor designed to create a new message based on incomming data.
        /// </summary>
        /// <param name="destinationAddress">Address of the intended receiver</param>
        /// <param name="sourceAddress">The sender of the message</param>
        /// <param name="dataBytes">the byte array to create the message from.</param>
        public EventMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
          : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
            var consumer = new DataArrayConsumer(DataBytes);

            Address = consumer.GetByte();
            ErrorCode = consumer.GetWord();
        }

        public byte Address { get; private set; }

        public ushort ErrorCode { get; private set; }

        /// <summary>
        /// Overrides the ToString function to provide more human readable output.
        /// </summary>
        /// <returns>a string describing the message</returns>
        public override string ToString()
        {
            return $"{base.ToString()}, Address: {Address}, ErrorCode: {ErrorCode}";
        }
    }
}
