/*
 * Builds the request for a module's id and address selector as a MESS_GET_SWITCH telegram with
 * nothing added to the builder beyond its message type. The reply type is GetSwitchResponse, which
 * carries a uint ModuleId and a byte Address. The main constructor sets DataBytes and TelegramType
 * before CreateMessage. The obsolete overload delegates to it and then sets SourceAddress, and the
 * byte-list overload stores a received payload without parsing it.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.ThirdGen
{
    /// <summary>
    /// Used to request the module id and address selector.
    /// </summary>
    public class GetSwitchMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(GetSwitchResponse);

        /// <inheritdoc />
        [Obsolete(
            "This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public GetSwitchMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress) : this(
            destinationAddress)
        {
            // Assigned after the chained constructor has finished, including its CreateMessage
            // call.
            SourceAddress = sourceAddress;
        }

        /// <inheritdoc />
        public GetSwitchMessage(DestinationAddress destinationAddress) : base(destinationAddress)
        {
            // MESS_GET_SWITCH
            var builder = new DataArrayCreator(MessageType.MESS_GET_SWITCH);
            DataBytes = builder.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <inheritdoc />
        public GetSwitchMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;

            // Requires a List<byte>; any other IEnumerable leaves DataBytes null through the as
            // cast.
            DataBytes = dataBytes as List<byte>;
        }

        /// <summary>
        /// Create custom string describing this message.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return $"{base.ToString()}";
        }
    }
}
