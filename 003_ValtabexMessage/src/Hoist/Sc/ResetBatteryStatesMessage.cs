/*
 * Builds or holds an SC request to reset battery states, with no data fields. It sets
 * RequestMessage defaults of three attempts, 1000 ms and ResetBatteryStatesResponse as the
 * expected reply type. The building constructor takes bytes from a DataArrayCreator keyed to the
 * reset-battery-states message type and calls CreateMessage. The receiving constructor only stores
 * the bytes.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.Sc
{
    public class ResetBatteryStatesMessage : RequestMessage
    {
        /// <summary>
        /// Read by RequestMessage: three attempts, 1000 ms, ResetBatteryStatesResponse as the reply
        /// type.
        /// </summary>
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(ResetBatteryStatesResponse);
        public ResetBatteryStatesMessage(DestinationAddress destinationAddress) : base(destinationAddress)
        {
            TelegramType = Enums.TelegramType.ScRequest;
            var parser = new DataArrayCreator(Enums.MessageType.SC_MESSAGE_RESET_BATTERY_STATES, TelegramType);
            DataBytes = parser.DataBytes;
            CreateMessage();
        }
        public ResetBatteryStatesMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = Enums.TelegramType.ScRequest;
            // No fields to decode, so the bytes are kept without a consumer.
            DataBytes = dataBytes as List<byte>;
        }
        public override string ToString()
        {
            return base.ToString() ?? "";
        }
    }
}
