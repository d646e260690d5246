/*
 * Builds and parses the request that sets a hoist's serial number and product number. The building
 * constructor writes the 64-bit serial number and then the 32-bit product number through a
 * DataArrayCreator, and completes the telegram with CreateMessage. The parsing constructor reads
 * both values back in that order. Replies are expected as SetHoistProductInfoResponse.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    public class SetHoistProductInfoMessage : RequestMessage
    {
        /// <summary>
        /// Default attempts
        /// </summary>
        protected override int DefaultAttempts => 3;

        /// <summary>
        /// Default time in milliseconds between attempts
        /// </summary>
        protected override int DefaultTimeMs => 1000;

        /// <summary>
        /// Default response
        /// </summary>
        protected override Type DefaultResponse => typeof(SetHoistProductInfoResponse);
        public SetHoistProductInfoMessage(DestinationAddress destinationAddress,
            UInt64 SerialNumber, UInt32 ProductNumber) : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            var creator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_HOIST_PRODUCT_INFO, TelegramType);
            // The serial number goes first with AddUInt64 and the product number second as a
            // double word. The parser must call GetUInt64 and then GetDoubleWord in the same
            // order.
            creator.AddUInt64(SerialNumber);
            this.SerialNumber = SerialNumber;

            creator.AddDoubleWord(ProductNumber);
            this.ProductNumber = ProductNumber;

            DataBytes = creator.DataBytes;
            CreateMessage();
        }

        public SetHoistProductInfoMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<Byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            // DataBytes is null unless the sequence passed in is a List<Byte>.
            DataBytes = dataBytes as List<Byte>;
            var consumer = new DataArrayConsumer(DataBytes, TelegramType);

            SerialNumber = consumer.GetUInt64();

            ProductNumber = consumer.GetDoubleWord();
        }

        public UInt64 SerialNumber { get; }

        public UInt32 ProductNumber { get; }

        public override string ToString()
        {
            string stringMessage = base.ToString() + ", ";
            stringMessage += $"SerialNumber: {SerialNumber}, ";
            stringMessage += $"ProductNumber: {ProductNumber}";
            return stringMessage;
        }
    }
}
