/*
 * Defines the request for the protocol version and its reply. The request carries only its message
 * type and declares three attempts, a 1000 ms time value and GetProtocolVersionResponse as the
 * reply type. The reply holds three words, Major, Minor and Revision, which the field constructor
 * writes and the byte constructor reads in that order.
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
    public partial class GetProtocolVersionMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(GetProtocolVersionResponse);

        public GetProtocolVersionMessage(DestinationAddress destinationAddress) :
            base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;

            var data = new DataArrayCreator(MessageType.SC_MESSAGE_GET_PROTOCOL_VERSION, TelegramType);

            DataBytes = data.DataBytes;
            CreateMessage();
        }

        /// <summary>
        /// Passes only the destination to the base, leaves sourceAddress unused and does not call
        /// CreateMessage.
        /// </summary>
        public GetProtocolVersionMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
           base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            DataBytes = dataBytes as List<byte>;
        }

        public override string ToString()
        {
            // Returns an empty string instead of null when the base returns null.
            return base.ToString() ?? "";
        }
    }
    #endregion
    #region Response
    public partial class GetProtocolVersionResponse : Message
    {
        public GetProtocolVersionResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
                    ushort Major, ushort Minor, ushort Revision) :
            base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;

            var data = new DataArrayCreator(MessageType.SC_MESSAGE_GET_PROTOCOL_VERSION, TelegramType);

            // All three parts are ushort words, so only their position separates Major from Minor
            // and Revision.
            data.AddWord(Major);
            this.Major = Major;
            data.AddWord(Minor);
            this.Minor = Minor;
            data.AddWord(Revision);
            this.Revision = Revision;


            DataBytes = data.DataBytes;
            CreateMessage();
        }

        public GetProtocolVersionResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
            base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            DataBytes = dataBytes as List<byte>;
            var data = new DataArrayConsumer(DataBytes, TelegramType);
            // The reads follow the write order; a reply built with 2, 5, 1 parses back as Major 2,
            // Minor 5, Revision 1.
            Major = data.GetWord();
            Minor = data.GetWord();
            Revision = data.GetWord();
        }

        public ushort Major { get; }
        public ushort Minor { get; }
        public ushort Revision { get; }
        public override string ToString()
        {
            // The parts print as separate labelled fields, not joined into a dotted version
            // string.
            return base.ToString() +
                $", Major: {Major}, " +
                $"Minor: {Minor}, " +
                $"Revision: {Revision}";
        }
    }
    #endregion
}
