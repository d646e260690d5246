/*
 * Builds and decodes the reply to the Wi-Fi device-id request, carrying a Number byte, a Quantity
 * byte and a GmProtocolSetStringChunksResultType result, all stored as single bytes. Creating
 * writes the three bytes in that order under MPC_MESSAGE_SET_WIFI_DEVICE_ID and then calls
 * CreateMessage. Parsing reads them back in the same order and casts the third byte to the enum.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.Mpc;
using Valtabex.Message.HoistParser;
using System.Collections;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetWifiDeviceIdResponse : Message
    {

        /// <summary>
        /// Constructor used to create a response
        /// </summary>
        public SetWifiDeviceIdResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte Number, byte Quantity, GmProtocolSetStringChunksResultType Result) : base(destinationAddress,
           sourceAddress)
        {
            // The telegram type is set before the creator is built because the creator takes it as
            // an argument.
            TelegramType = TelegramType.MpcResponse;

            DataArrayCreator creator = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_WIFI_DEVICE_ID, TelegramType);

            // The first two bytes follow the request's Number and Quantity layout, but this reply
            // has no string. Its third byte is the result.
            creator.AddByte(Number);
            this.Number = Number;
            creator.AddByte(Quantity);
            this.Quantity = Quantity;
            // The enum goes on the wire as its numeric value cast to byte.
            creator.AddByte((byte)Result);
            this.Result = Result;

            DataBytes = creator.DataBytes;
            CreateMessage();
        }

        /// <summary>
        /// Constructor used to parse a request or response
        /// </summary>
        public SetWifiDeviceIdResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress,
           sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            // The as-cast yields null unless a List<byte> is passed.
            DataBytes = dataBytes as List<byte>;
            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType);

            Number = consumer.GetByte();
            Quantity = consumer.GetByte();
            // Casting to the enum never throws, so an unknown result byte still produces a value.
            Result = (GmProtocolSetStringChunksResultType)consumer.GetByte();
        }

        /// <summary>
        /// name: Number, longName: Number
        /// </summary>
        public byte Number { get; }

        /// <summary>
        /// name: Quantity, longName: Quantity
        /// </summary>
        public byte Quantity { get; }

        /// <summary>
        /// name: Result, longName: Result
        /// </summary>
        public GmProtocolSetStringChunksResultType Result { get; }
        public override string ToString()
        {
            return base.ToString() + ", " +
                                $"Number: {Number}, " +
                                $"Quantity: {Quantity}, " +
                                $"Result: {Result}";
        }
    }
}
