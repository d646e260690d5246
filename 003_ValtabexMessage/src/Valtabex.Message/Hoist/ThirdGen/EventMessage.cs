using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.ThirdGen
{
    /// <summary>
    /// Message object for Event messages.
    /// </summary>
    public class EventMessage : RequestMessage
    {
        /// <summary>
        /// The amount of attempts to send this message if there is no response.
        /// </summary>
        protected override int DefaultAttempts => 3;

        /// <summary>
        /// The amount of time in milliseconds to wait before the next attempt of sending this message, if there is no response.
        /// </summary>
        protected override int DefaultTimeMs => 1000;

        /// <summary>
        /// The type of the response message to this telegram.
        /// </summary>
        protected override System.Type DefaultResponse => typeof(EventResponse);

        /// <summary>
        /// Constructor used to send a extended event message
        /// </summary>
        /// <param name="destinationAddress">The destination address</param>
        /// <param name="sourceAddress">The source address (hoist ID)</param>
        /// <param name="address">The address</param>
        /// <param name="errorCode">The error code</param>
        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public EventMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte address, ushort errorCode)
            : this(destinationAddress, address, errorCode)
        {
            SourceAddress = sourceAddress;
        }

        /// <summary>
        /// Constructor used to send a extended event message
        /// </summary>
        /// <param name="destinationAddress">The destination address</param>
        /// <param name="address">The address</param>
        /// <param name="errorCode">The error code</param>
        public EventMessage(DestinationAddress destinationAddress, byte address, ushort errorCode) : base(destinationAddress)
        {
            var builder = new DataArrayCreator(MessageType.MESS_EVENT);

            builder.AddByte(address);
            Address = address;
            builder.AddWord(errorCode);
            ErrorCode = errorCode;

            DataBytes = builder.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Constructor used to receive a extended event message
        /// </summary>
        /// <param name="destinationAddress">The destination address</param>
        /// <param name="sourceAddress">The source address (hoist ID)</param>
        /// <param name="dataBytes">The data bytes stream to decode</param>
        public EventMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            var consumer = new DataArrayConsumer(DataBytes, TelegramType.Response);

            Address = consumer.GetByte();
            ErrorCode = consumer.GetWord();
        }

        /// <summary>
        /// The address
        /// </summary>
        public byte Address { get; private set; }
        /// <summary>
        /// The error code
        /// </summary>
        public ushort ErrorCode { get; private set; }

        /// <summary>
        /// Returns the message as a formatted string
        /// </summary>
        /// <returns>A string containing the message data</returns>
        public override string ToString()
        {
            return $"{base.ToString()}, Address: {Address}, ErrorCode: {ErrorCode}";
        }
    }
}
