/*
 * Defines the request for the first block of production data and its reply. The request carries
 * only its message type and declares three attempts, a 1000 ms time value and
 * GetProductionDataPart1Response as the reply type. The reply payload is a double word for
 * ProductionDateTimeSUnix followed by two UInt64 values, SerialNumber and then BatchNumber. Both
 * reply constructors handle these fields in that order.
 */
#pragma warning disable CS1591

using System;
using System.Collections.Generic;

using Valtabex.Message.Enums;
using Valtabex.Message.Enums.Sc;
using Valtabex.Message.Exceptions;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    #region Request
    public partial class GetProductionDataPart1Message : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(GetProductionDataPart1Response);

        public GetProductionDataPart1Message(DestinationAddress destinationAddress) :
            base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;

            var data = new DataArrayCreator(MessageType.SC_MESSAGE_GET_PRODUCTION_DATA_PART_1, TelegramType);

            DataBytes = data.DataBytes;
            CreateMessage();
        }

        /// <summary>
        /// Like the other parsing request constructors, it ignores sourceAddress and does not call
        /// CreateMessage.
        /// </summary>
        public GetProductionDataPart1Message(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
           base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            DataBytes = dataBytes as List<byte>;
        }

        public override string ToString()
        {
            return base.ToString() ?? "";
        }
    }
    #endregion
    #region Response
    public partial class GetProductionDataPart1Response : Message
    {
        public GetProductionDataPart1Response(DestinationAddress destinationAddress, SourceAddress sourceAddress,
                    uint ProductionDateTimeSUnix, ulong SerialNumber, ulong BatchNumber) :
            base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;

            var data = new DataArrayCreator(MessageType.SC_MESSAGE_GET_PRODUCTION_DATA_PART_1, TelegramType);

            // The order here fixes the wire layout: the timestamp first, then the serial number,
            // then the batch number, matching the reads in the byte constructor.
            data.AddDoubleWord(ProductionDateTimeSUnix);
            this.ProductionDateTimeSUnix = ProductionDateTimeSUnix;
            data.AddUInt64(SerialNumber);
            this.SerialNumber = SerialNumber;
            data.AddUInt64(BatchNumber);
            this.BatchNumber = BatchNumber;


            DataBytes = data.DataBytes;
            CreateMessage();
        }

        public GetProductionDataPart1Response(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
            base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            // Callers pass a List<byte>, since the as cast leaves DataBytes null for any other
            // sequence.
            DataBytes = dataBytes as List<byte>;
            var data = new DataArrayConsumer(DataBytes, TelegramType);
            ProductionDateTimeSUnix = data.GetDoubleWord();
            // SerialNumber and BatchNumber are both UInt64, so swapping these two reads would
            // still parse without error but would exchange the values.
            SerialNumber = data.GetUInt64();
            BatchNumber = data.GetUInt64();
        }

        public uint ProductionDateTimeSUnix { get; }
        public ulong SerialNumber { get; }
        public ulong BatchNumber { get; }
        public override string ToString()
        {
            // ProductionDateTimeSUnix is printed as the raw number and is not converted to a date.
            return base.ToString() +
                $", ProductionDateTimeSUnix: {ProductionDateTimeSUnix}, " +
                $"SerialNumber: {SerialNumber}, " +
                $"BatchNumber: {BatchNumber}";
        }
    }
    #endregion
}
