/*
 * Represents the reply to SetHoistProductInfoMessage, with the same payload layout: a 64-bit
 * serial number followed by a 32-bit product number. Its value constructor encodes both fields and
 * finalizes via CreateMessage. Its byte constructor decodes both fields in that order.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetHoistProductInfoResponse : Message
    {
        public SetHoistProductInfoResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ulong SerialNumber, uint ProductNumber) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            // TelegramType must be set before this line because the creator takes it as an
            // argument; here it is MpcResponse rather than MpcRequest.
            var dataArray = new DataArrayCreator((MessageType)ushort.Parse("000406", System.Globalization.NumberStyles.HexNumber), TelegramType);

            dataArray.AddUInt64(SerialNumber);
            this.SerialNumber = SerialNumber;
            dataArray.AddDoubleWord(ProductNumber);
            this.ProductNumber = ProductNumber;

            DataBytes = dataArray.DataBytes;
            CreateMessage();
        }

        public SetHoistProductInfoResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            // dataBytes must be a List<byte>, since the as cast turns any other sequence into
            // null.
            DataBytes = dataBytes as List<byte>;
            
            var dataArray = new DataArrayConsumer(DataBytes, TelegramType);

            SerialNumber = dataArray.GetUInt64();
            ProductNumber = dataArray.GetDoubleWord();
        }

        public ulong SerialNumber { get; }
        public uint ProductNumber { get; }

        public override string ToString()
        {
            var baseString = base.ToString();
            baseString += ", " + $"SerialNumber: {SerialNumber}, ";
            baseString += $"ProductNumber: {ProductNumber}";

            return baseString;
        }
    }
}
