/*
 * Defines the request that asks for the real-time clock value. It carries only its message type,
 * and its overrides give three attempts, a 1000 ms time value and GetRtcResponse as the expected
 * reply type.
 */
#pragma warning disable CS1591

using System;
using System.Collections.Generic;

using Valtabex.Message.Enums;
using Valtabex.Message.Enums.Sc;
using Valtabex.Message.Exceptions;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    #region Request
    public partial class GetRtcMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(GetRtcResponse);

        public GetRtcMessage(DestinationAddress destinationAddress) :
            base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;

            var data = new DataArrayCreator(MessageType.SC_MESSAGE_GET_RTC, TelegramType);

            DataBytes = data.DataBytes;
            CreateMessage();
        }

        /// <summary>
        /// Only stores the received bytes; sourceAddress is not passed on and CreateMessage is not
        /// called.
        /// </summary>
        public GetRtcMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
           base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            DataBytes = dataBytes as List<byte>;
        }

        public override string ToString()
        {
            return base.ToString() ?? "";
        }
    }
    #endregion
}
