/*
 * Builds and decodes the reply to the client-ports request, carrying the same two ushort values,
 * Base and Range. Creating writes them as two words in that order under
 * MPC_MESSAGE_SET_WIFI_CLIENT_PORTS and then calls CreateMessage. Parsing reads the two words back
 * in the same order.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.Mpc;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetWifiClientPortsResponse : Message
    {



        /// <summary>
        /// Constructor used to create a response
        /// </summary>
        public SetWifiClientPortsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,ushort Base,ushort Range) : base(destinationAddress,
           sourceAddress)
        {
            // The telegram type is set before the creator is built because the creator takes it as
            // an argument.
            TelegramType = TelegramType.MpcResponse;

            DataArrayCreator creator = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_WIFI_CLIENT_PORTS, TelegramType);

            // Position alone separates the two words, so this order must match
            // SetWifiClientPortsMessage and the parser below.
            creator.AddWord(Base);
            this.Base = Base;
            creator.AddWord(Range);
            this.Range = Range;

            DataBytes = creator.DataBytes;
            CreateMessage();
        }

        /// <summary>
        /// Constructor used to parse a request or response
        /// </summary>
        public SetWifiClientPortsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress,
           sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            // The as-cast yields null unless a List<byte> is passed.
            DataBytes = dataBytes as List<byte>;
            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType);

            // The first word becomes Base and the second Range. CreateMessage is not called here.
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
