using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.ThirdGen
{
    /// <summary>
    /// Message object for error counter messages.
    /// </summary>
    public class ErrorCounterMessage : RequestMessage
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
        protected override System.Type DefaultResponse => typeof(ErrorCounterResponse);

        /// <summary>
        /// Constructor used to send a error counter message
        /// </summary>
        /// <param name="destinationAddress">The destination address</param>
        /// <param name="sourceAddress">The source address (hoist ID)</param>
        /// <param name="flag">The flag</param>
        /// <param name="errorCounter">The error counter</param>
        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public ErrorCounterMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte flag, byte errorCounter)
            : this(destinationAddress, flag, errorCounter)
        {
            SourceAddress = sourceAddress;
        } 
    
        /// <summary>
        /// Constructor used to send a error counter message
        /// </summary>
        /// <param name="destinationAddress">The destination address</param>
        /// <param name="flag">The flag</param>
        /// <param name="errorCounter">The error counter</param>
        public ErrorCounterMessage(DestinationAddress destinationAddress, byte flag, byte errorCounter) : base(destinationAddress)
        {
            var builder = new DataArrayCreator(MessageType.MESS_ERROR_COUNTER);

            builder.AddByte(flag);
            Flag = flag;
            builder.AddByte(errorCounter);
            ErrorCounter = errorCounter;

            DataBytes = builder.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Constructor used to receive a error counter message
        /// </summary>
        /// <param name="destinationAddress">The destination address</param>
        /// <param name="sourceAddress">The source address (hoist ID)</param>
        /// <param name="dataBytes">The data bytes stream to decode</param>
        public ErrorCounterMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            var consumer = new DataArrayConsumer(DataBytes, TelegramType.Response);

            Flag = consumer.GetByte();
            ErrorCounter = consumer.GetByte();
        }

        public byte Flag { get; }
        public byte ErrorCounter { get; }


        /// <summary>
        /// Returns the message as a formatted string
        /// </summary>
        /// <returns>A string containing the message data</returns>
        public override string ToString()
        {
            return string.Format($@"{base.ToString()}, Flag: {Flag}, ErrorCounter: {ErrorCounter}");
        }
    }
}
