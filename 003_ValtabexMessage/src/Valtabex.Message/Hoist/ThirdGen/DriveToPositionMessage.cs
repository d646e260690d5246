using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.ThirdGen
{
    /// <summary>
    /// Message object for Drive to position messages.
    /// </summary>
    public class DriveToPositionMessage : RequestMessage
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
        protected override System.Type DefaultResponse => typeof(DriveToPositionResponse);

        /// <summary>
        /// Constructor used to send a drive to position message
        /// </summary>
        /// <param name="destinationAddress">The destination address</param>
        /// <param name="sourceAddress">The source address (hoist ID)</param>
        /// <param name="preventTurbo">The prevent turbo</param>
        /// <param name="position">The position</param>
        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public DriveToPositionMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte preventTurbo, short position)
            : this(destinationAddress, preventTurbo, position)
        {
            SourceAddress = sourceAddress;
        } 
    
        /// <summary>
        /// Constructor used to send a drive to position message
        /// </summary>
        /// <param name="destinationAddress">The destination address</param>
        /// <param name="preventTurbo">The prevent turbo</param>
        /// <param name="position">The position</param>
        public DriveToPositionMessage(DestinationAddress destinationAddress, byte preventTurbo, short position) : base(destinationAddress)
        {
            var builder = new DataArrayCreator(MessageType.MESS_DRIVE_TO_POSITION);

            builder.AddByte(preventTurbo);
            PreventTurbo = preventTurbo;
            builder.AddSignedWord(position);
            Position = position;

            DataBytes = builder.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Constructor used to receive a drive to position message
        /// </summary>
        /// <param name="destinationAddress">The destination address</param>
        /// <param name="sourceAddress">The source address (hoist ID)</param>
        /// <param name="dataBytes">The data bytes stream to decode</param>
        public DriveToPositionMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            var consumer = new DataArrayConsumer(DataBytes, TelegramType.Response);

            PreventTurbo = consumer.GetByte();
            Position = consumer.GetSignedWord();
        }

        /// <summary>
        /// The prevent turbo
        /// </summary>
        public byte PreventTurbo { get; private set; }
        /// <summary>
        /// The position
        /// </summary>
        public short Position { get; private set; }

        /// <summary>
        /// Returns the message as a formatted string
        /// </summary>
        /// <returns>A string containing the message data</returns>
        public override string ToString()
        {
            return $"{base.ToString()}, PreventTurbo: {PreventTurbo}, Position: {Position}";
        }
    }
}
