/*
 * Builds or parses a request telegram carrying a 64-bit serial number followed by a 32-bit product
 * number, and names SetHoistProductInfoResponse as the expected reply type. Encoding goes through
 * DataArrayCreator and CreateMessage. Decoding reads the same two fields back in the same order
 * through DataArrayConsumer.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetHoistProductInfoMessage : RequestMessage
    {
        /// <summary>
        /// These are fixed values consumed by the RequestMessage base: 3 attempts and 1000 ms.
        /// </summary>
        protected override int DefaultAttempts {
            get { return 3; }
            }
        protected override int DefaultTimeMs {
            get { return 1000; }
            }
        protected override Type DefaultResponse {
            get { return typeof(SetHoistProductInfoResponse); }
            }

        public SetHoistProductInfoMessage(DestinationAddress destinationAddress, ulong SerialNumber, uint ProductNumber) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            // This is the same type string as SetHoistProductInfoResponse, so a request and its
            // reply carry matching type codes and differ only in TelegramType.
            var dataArray = new DataArrayCreator((MessageType)ushort.Parse("000406", System.Globalization.NumberStyles.HexNumber), TelegramType);

            dataArray.AddUInt64(SerialNumber);
            this.SerialNumber = SerialNumber;
            dataArray.AddDoubleWord(ProductNumber);
            this.ProductNumber = ProductNumber;

            DataBytes = dataArray.DataBytes;
            CreateMessage();
        }

        public SetHoistProductInfoMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            DataBytes = dataBytes as List<byte>;
            
            var dataArray = new DataArrayConsumer(DataBytes, TelegramType);

            // The reading order mirrors the writing order, and reading the double word first would
            // misplace every byte of both fields.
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
