using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    /// <summary>
    /// Message object for Get battery voltage responses.
    /// </summary>
    public class GetBatteryVoltageResponse : Message
    {
        /// <summary>
        /// Constructor used to send a get battery voltage response.
        /// </summary>
        /// <param name="destinationAddress">The destination address</param>
        /// <param name="sourceAddress">The source address (hoist ID)</param>
        /// <param name="battVolt">The batt volt</param>
        public GetBatteryVoltageResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort battVolt) : base(destinationAddress, sourceAddress)
        {
            var builder = new DataArrayCreator(MessageType.MESS_GET_BATTERY_VOLTAGE);

            builder.AddWord(battVolt);
            BattVolt = battVolt;

            DataBytes = builder.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        /// <summary>
        /// Constructor used to receive a get battery voltage response.
        /// </summary>
        /// <param name="destinationAddress">The destination address</param>
        /// <param name="sourceAddress">The source address (hoist ID)</param>
        /// <param name="dataBytes">The data bytes stream to decode</param>
        public GetBatteryVoltageResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            var consumer = new DataArrayConsumer(DataBytes, TelegramType.Response);

            BattVolt = consumer.GetWord();
        }

        /// <summary>
        /// The batt volt
        /// </summary>
        public ushort BattVolt { get; private set; }

        /// <summary>
        /// Returns the message as a formatted string
        /// </summary>
        /// <returns>A string containing the message data</returns>
        public override string ToString()
        {
            return $"{base.ToString()}, BattVolt: {BattVolt}";
        }
    }
}
