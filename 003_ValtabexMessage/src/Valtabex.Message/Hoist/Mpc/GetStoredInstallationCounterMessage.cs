/*
 * Request telegram that asks for the stored installation counter. Its payload holds only what
 * DataArrayCreator writes for MPC_MESSAGE_GET_STORED_INSTALLATION_COUNTER, because no values are
 * added.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetStoredInstallationCounterMessage : RequestMessage
    {
        /// <summary>
        /// Overrides the base request settings with 3 attempts and a time value of 1000.
        /// </summary>
        protected override int DefaultAttempts { get; } = 3;
        protected override int DefaultTimeMs { get; } = 1000;
        
        /// <summary>
        /// Links this request to GetStoredInstallationCounterResponse as its expected reply type.
        /// </summary>
        protected override Type DefaultResponse { get; } = typeof(GetStoredInstallationCounterResponse);

        public GetStoredInstallationCounterMessage(DestinationAddress destinationAddress) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            var dataArrayCreator = new HoistParser.DataArrayCreator(MessageType.MPC_MESSAGE_GET_STORED_INSTALLATION_COUNTER, TelegramType);
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }
        
        public GetStoredInstallationCounterMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            // Keeps the received bytes as they are, because the request has no fields to decode.
            DataBytes = dataBytes as List<byte>;
        }

        public override string ToString()
        {
            // Adds nothing to the base text, since the request has no fields of its own.
            return $"{base.ToString()}";
        }
    }
}
