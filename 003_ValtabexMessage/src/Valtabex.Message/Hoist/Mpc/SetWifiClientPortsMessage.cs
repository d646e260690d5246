/*
 * Represents the request carrying two ushort values, Base and Range, for the Wi-Fi client ports
 * setting. The creating constructor writes Base and then Range as two words under
 * MPC_MESSAGE_SET_WIFI_CLIENT_PORTS, and then calls CreateMessage. The parsing constructor reads
 * two words back in the same order. DefaultResponse pairs this request with
 * SetWifiClientPortsResponse, which uses the identical layout.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.Mpc;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetWifiClientPortsMessage : RequestMessage
    {

        /// <summary>
        /// These are fixed defaults for RequestMessage: 3, 1000, and the paired response type.
        /// </summary>
        protected override int DefaultAttempts { get { return 3; } }
        protected override int DefaultTimeMs { get { return 1000; } }
        protected override Type DefaultResponse { get { return typeof(SetWifiClientPortsResponse); } }

        /// <summary>
        /// Constructor used to create a request
        /// </summary>
        public SetWifiClientPortsMessage(DestinationAddress destinationAddress,ushort Base,ushort Range) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            DataArrayCreator creator = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_WIFI_CLIENT_PORTS, TelegramType);

            // Both values are words, so the only thing telling them apart on the wire is their
            // position. Base is written first and Range second.
            creator.AddWord(Base);
            this.Base = Base;
            creator.AddWord(Range);
            this.Range = Range;

            DataBytes = creator.DataBytes;
            // Called last, once DataBytes holds both words.
            CreateMessage();
        }

        /// <summary>
        /// Constructor used to parse a request or response
        /// </summary>
        public SetWifiClientPortsMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            // The as-cast yields null unless dataBytes is a List<byte>.
            DataBytes = dataBytes as List<byte>;
            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType);

            // The first word read becomes Base and the second Range, matching the write order.
            Base = consumer.GetWord();
            Range = consumer.GetWord();
        }


		/// <summary>
		/// name: Base, longName: Base
		/// </summary>
		public ushort Base { get; }

		/// <summary>
		/// name: Range, longName: Range
		/// </summary>
		public ushort Range { get; }
        public override string ToString()
        {
            return base.ToString() + ", " +
                                $"{nameof(Base)}: {Base}, " +
                                $"{nameof(Range)}: {Range}";
        }
    }
}
