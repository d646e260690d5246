/*
 * Represents the request that selects a Wi-Fi band, sent as a single byte taken from the WifiBand
 * enum. The creating constructor writes the band as one byte under MPC_MESSAGE_SET_WIFI_BAND and
 * then calls CreateMessage. The parsing constructor casts the received byte back to WifiBand.
 * DefaultResponse pairs this request with SetWifiBandResponse, which carries the same byte.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.Mpc;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetWifiBandMessage : RequestMessage
    {

        /// <summary>
        /// These are fixed defaults for RequestMessage: 3, 1000, and the paired response type.
        /// </summary>
        protected override int DefaultAttempts { get { return 3; } }
        protected override int DefaultTimeMs { get { return 1000; } }
        protected override Type DefaultResponse { get { return typeof(SetWifiBandResponse); } }

        /// <summary>
        /// Constructor used to create a request
        /// </summary>
        public SetWifiBandMessage(DestinationAddress destinationAddress,WifiBand Band) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            DataArrayCreator creator = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_WIFI_BAND, TelegramType);

            // The enum goes on the wire as its numeric value cast to byte.
            creator.AddByte((byte)Band);
            this.Band = Band;

            DataBytes = creator.DataBytes;
            CreateMessage();
        }

        /// <summary>
        /// Constructor used to parse a request or response
        /// </summary>
        public SetWifiBandMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            // The as-cast yields null unless dataBytes is a List<byte>.
            DataBytes = dataBytes as List<byte>;
            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType);

            // Casting an int to an enum never throws, so a byte that matches no WifiBand member
            // still produces a value; ToString then prints it as a number.
            Band = (WifiBand)consumer.GetByte();
        }


		/// <summary>
		/// name: Band, longName: Band
		/// </summary>
		public WifiBand Band { get; }
        public override string ToString()
        {
            return base.ToString() + ", " +
                                $"{nameof(Band)}: {Band}";
        }
    }
}
