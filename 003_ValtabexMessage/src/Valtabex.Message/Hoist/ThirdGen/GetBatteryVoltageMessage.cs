using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.ThirdGen
{
    /// <summary>
    /// Message object for Get battery voltage messages.
    /// </summary>
    public class GetBatteryVoltageMessage : RequestMessage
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
        protected override System.Type DefaultResponse => typeof(GetBatteryVoltageResponse);

        /// <summary>
        /// Constructor used to send a get battery voltage message.
        /// </summary>
        /// <param name="destinationAddress">The destination address</param>
        /// <param name="sourceAddress">The source address (hoist ID)</param>
        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public GetBatteryVoltageMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : this(destinationAddress)
        {
            SourceAddress = sourceAddress;
        }
        
        /// <summary>
        /// Constructor used to send a get battery voltage message.
        /// </summary>
        /// <param name="destinationAddress">The destination address</param>
        public GetBatteryVoltageMessage(DestinationAddress destinationAddress) : base(destinationAddress)
        {
            var builder = new DataArrayCreator(MessageType.MESS_GET_BATTERY_VOLTAGE);

            DataBytes = builder.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Constructor used to receive a get battery voltage message.
        /// </summary>
        /// <param name="destinationAddress">The destination address</param>
        /// <param name="sourceAddress">The source address (hoist ID)</param>
        /// <param name="dataBytes">The data bytes stream to decode</param>
        public GetBatteryVoltageMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
        }

        /// <summary>
        /// Returns the message as a formatted string
        /// </summary>
        /// <returns>A string containing the message data</returns>
        public override string ToString()
        {
            return $"{base.ToString()}";
        }
    }
}
