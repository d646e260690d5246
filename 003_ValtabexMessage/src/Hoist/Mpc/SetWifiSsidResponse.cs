/*
 * Represents the reply to the Wi-Fi SSID request. It echoes the Number and Quantity bytes and adds
 * a result code of type GmProtocolSetStringChunksResultType. The building constructor writes the
 * two bytes, then the result cast to a byte, and then calls CreateMessage. The parsing constructor
 * reads the three values back in that order.
 */
namespace Valtabex.Message.Hoist.Mpc
{
    using Valtabex.Message.Enums;
    using Valtabex.Message.HoistParser;
    using System.Collections.Generic;

    public class SetWifiSsidResponse : Message
    {
        public SetWifiSsidResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            byte Number,
            byte Quantity,
            GmProtocolSetStringChunksResultType Result)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataArrayCreator dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_WIFI_SSID, TelegramType);

            dataArray.AddByte(Number);
            this.Number = Number;
            dataArray.AddByte(Quantity);
            this.Quantity = Quantity;
            // The result goes out as one byte, and the parsing constructor casts that byte back to
            // the enum.
            dataArray.AddByte((byte)Result);
            this.Result = Result;

            DataBytes = dataArray.DataBytes;

            CreateMessage();
        }

        public SetWifiSsidResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer dataArray = new DataArrayConsumer(DataBytes, TelegramType);

            Number = dataArray.GetByte();
            Quantity = dataArray.GetByte();
            // A byte with no named member in the enum still becomes an enum value; ToString then
            // prints it as a number, for example 7 if no member has the value 7.
            Result = (GmProtocolSetStringChunksResultType)dataArray.GetByte();
        }

        public byte Number { get; }
        public byte Quantity { get; }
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
