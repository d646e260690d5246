namespace Valtabex.Message.Hoist.Sc
{
    using Enums;
    using HoistParser;
    using System.Collections.Generic;

    /// <summary>
    /// Response from SC, with the same data as the request message
    /// </summary>
    public class SetProductionDataPart1Response : Message
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Valtabex.Message.Hoist.Sc.SetProductionDataPart1Response" /> class,
        /// used when construction the message
        /// </summary>
        /// <param name="destinationAddress">Address of the destination.</param>
        /// <param name="sourceAddress">Address of source.</param>
        /// <param name="ProductionDateTimeSUnix">Date and time on the SC, sample_date_imestamp in Unix standard time, the number of seconds from 00:00:00 UTC, January 1, 1970</param>
        /// <param name="SerialNumber">SC product serial number, 15 bytes</param>
        /// <param name="BatchNumber">SC production batch number, 15 bytes</param>
        public SetProductionDataPart1Response(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            uint ProductionDateTimeSUnix,
            ulong SerialNumber,
            ulong BatchNumber)
            : base(destinationAddress, sourceAddress)
        {
            // TelegramType is set before the creator, which takes it. ScResponse with the same
            // message type is what separates this from the request.
            TelegramType = TelegramType.ScResponse;
                DataArrayCreator dataArrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_PRODUCTION_DATA_PART_1, TelegramType);
             // The field order matches the request and the parsing constructor below: timestamp,
             // serial number, batch number.
             dataArrayCreator.AddDoubleWord(ProductionDateTimeSUnix);
                this.ProductionDateTimeSUnix = ProductionDateTimeSUnix;
             // Serial and batch numbers are each one 64-bit value, written with AddUInt64.
             dataArrayCreator.AddUInt64(SerialNumber);
                this.SerialNumber = SerialNumber;
             dataArrayCreator.AddUInt64(BatchNumber);
                this.BatchNumber = BatchNumber;
            // CreateMessage is called only after DataBytes holds every field.
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Valtabex.Message.Hoist.Sc.SetProductionDataPart1Response" /> class,
        /// used when parsing new messages
        /// </summary>
        /// <param name="destinationAddress">Address of the destination.</param>
        /// <param name="sourceAddress">Address of source.</param>
        /// <param name="dataBytes">Total element length is 30. 
        /// [byte* 0:3] Date and time on the SC, sample_date_imestamp in Unix standard time, the number of seconds from 00:00:00 UTC, January 1, 1970.
        /// [byte* 4:18] SC product serial number, 15 bytes</param>
        public SetProductionDataPart1Response(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            // The cast keeps the given list itself, not a copy.
            DataBytes = dataBytes as List<byte>;
                DataArrayConsumer dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
                // Reads must keep the write order. Serial and batch share a type, so a swap would
                // go unnoticed at runtime.
                ProductionDateTimeSUnix = dataArrayConsumer.GetDoubleWord();
                SerialNumber = dataArrayConsumer.GetUInt64();
                BatchNumber = dataArrayConsumer.GetUInt64();
        }

        /// <summary>
        /// [byte* 0:3] Date and time on the SC, sample_date_imestamp in Unix standard time, the number of seconds from 00:00:00 UTC, January 1, 1970
        /// </summary>
        public uint ProductionDateTimeSUnix { get; }

        /// <summary>
        /// [byte* 4:18] SC product serial number, 15 bytes
        /// </summary>
        public ulong SerialNumber { get; }

        /// <summary>
        /// Production batch number, 15 bytes
        /// </summary>
        public ulong BatchNumber { get; }

        /// <summary>
        /// Returns a <see cref="T:System.String"></see> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="T:System.String"></see> that represents this instance.</returns>
        public override string ToString()
        {
            // All three values print as raw numbers, and the timestamp stays in seconds.
            return base.ToString() + ", "
               + $"ProductionDateTimeSUnix: {ProductionDateTimeSUnix}, "
               + $"SerialNumber: {SerialNumber}, "
               + $"BatchNumber: {BatchNumber}";
        }
    }
}
