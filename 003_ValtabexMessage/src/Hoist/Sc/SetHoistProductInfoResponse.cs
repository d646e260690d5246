/*
 * Builds and parses the reply to the product-info request, using the same layout (serial number,
 * then product number) under the ScResponse telegram type. One constructor encodes the given
 * values and calls CreateMessage; the other decodes received bytes.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    public class SetHoistProductInfoResponse : Message
    {
        public SetHoistProductInfoResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            UInt64 SerialNumber, UInt32 ProductNumber) : base(destinationAddress, sourceAddress)
        {
            // Set before the creator is created, because the creator is built with this telegram
            // type.
            TelegramType = TelegramType.ScResponse;
            var creator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_HOIST_PRODUCT_INFO, TelegramType);
            creator.AddUInt64(SerialNumber);
            this.SerialNumber = SerialNumber;

            creator.AddDoubleWord(ProductNumber);
            this.ProductNumber = ProductNumber;

            DataBytes = creator.DataBytes;
            CreateMessage();
        }

        public SetHoistProductInfoResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<Byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            DataBytes = dataBytes as List<Byte>;
            var consumer = new DataArrayConsumer(DataBytes, TelegramType);

            // The 64-bit serial number comes first and the 32-bit product number follows, matching
            // the building constructor.
            SerialNumber = consumer.GetUInt64();

            ProductNumber = consumer.GetDoubleWord();
        }

        public UInt64 SerialNumber { get; }

        public UInt32 ProductNumber { get; }

        public override string ToString()
        {
            // The fields follow the base text in payload order, for example ", SerialNumber: 123,
            // ProductNumber: 45".
            string stringMessage = base.ToString() + ", ";
            stringMessage += $"SerialNumber: {SerialNumber}, ";
            stringMessage += $"ProductNumber: {ProductNumber}";
            return stringMessage;
        }
    }
}
