/*
 * Builds and decodes the reply to the Wi-Fi band request, carrying one WifiBand value stored as a
 * byte. Creating writes that byte under MPC_MESSAGE_SET_WIFI_BAND and then calls CreateMessage.
 * Parsing casts the received byte back to the enum.
 */
using System.Collections.Generic;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.Mpc;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetWifiBandResponse : Message
    {



        /// <summary>
        /// Constructor used to create a response
        /// </summary>
        public SetWifiBandResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,WifiBand Band) : base(destinationAddress,
           sourceAddress)
        {
            // The telegram type is set first because the creator takes it as an argument.
            TelegramType = TelegramType.MpcResponse;

            DataArrayCreator creator = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_WIFI_BAND, TelegramType);

            // Same single-byte layout as SetWifiBandMessage; both classes must change together.
            creator.AddByte((byte)Band);
            this.Band = Band;

            DataBytes = creator.DataBytes;
            CreateMessage();
        }

        /// <summary>
        /// Constructor used to parse a request or response
        /// </summary>
        public SetWifiBandResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress,
           sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            // The as-cast yields null unless a List<byte> is passed.
            DataBytes = dataBytes as List<byte>;
            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType);

            // An unmatched byte still casts to a WifiBand value without throwing.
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
