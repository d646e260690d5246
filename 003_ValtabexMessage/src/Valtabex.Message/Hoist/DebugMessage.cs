using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class DebugMessage : Message
    {
        /// <summary>
        /// Constructs a new object based on the provided values
        /// </summary>
        /// <param name="destinationAddress">Address of the intended receiver</param>
        /// <param name="sourceAddress">The sender of the message</param>
        public DebugMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte debug)
          : base(destinationAddress, sourceAddress)
        {
            var temp = new DataArrayCreator(MessageType.Debug);

            temp.AddByte(debug);
            Debug = debug;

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
        public DebugMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
          : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            var consumer = new DataArrayConsumer(DataBytes);

            Debug = consumer.GetByte();
        }

        /// <summary>
        /// getter for debug status
        /// </summary>
        public byte Debug { get; private set; }

        /// <summary>
        /// Overrides the ToString function to provide more human readable output.
        /// </summary>
        /// <returns>a string describing the message</returns>
        public override string ToString()
        {
            return $"{base.ToString()}, Debug: {Debug}";
        }
    }
}
