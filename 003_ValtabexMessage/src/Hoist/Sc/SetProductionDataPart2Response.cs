namespace Valtabex.Message.Hoist.Sc
{
    using Enums;
    using HoistParser;
    using System.Collections.Generic;

    /// <summary>
    /// Response from SC, with the same data as the request message
    /// </summary>
    public class SetProductionDataPart2Response : Message
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Valtabex.Message.Hoist.Sc.SetProductionDataPart2Response" /> class,
        /// used when construction the message
        /// </summary>
        /// <param name="destinationAddress">Address of the destination.</param>
        /// <param name="sourceAddress">Address of source.</param>
        /// <param name="EanNumber">EAN number, 5 bytes</param>
        /// <param name="BomMajorVersion">Bill of Material version</param>
        /// <param name="BomMinorVersion">Minor Bill of Material version</param>
        /// <param name="PcbMajorVersion">Printed Control Board level</param>
        /// <param name="PcbMinorVersion">Minor Printed Control Board level</param>
        /// <param name="DualMotor">If TRUE, this is a Dual motor build</param>
        public SetProductionDataPart2Response(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            ulong EanNumber,
            ushort BomMajorVersion,
            ushort BomMinorVersion,
            ushort PcbMajorVersion,
            ushort PcbMinorVersion,
            bool DualMotor)
            : base(destinationAddress, sourceAddress)
        {
            // TelegramType is set before the creator, which takes it. ScResponse with the same
            // message type separates this from the request.
            TelegramType = TelegramType.ScResponse;
                DataArrayCreator dataArrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_PRODUCTION_DATA_PART_2, TelegramType);
             // The field order is the same as in the request: EAN, BOM major, BOM minor, PCB
             // major, PCB minor, DualMotor. The parser below relies on it.
             dataArrayCreator.AddUInt64(EanNumber);
                this.EanNumber = EanNumber;
             // All four version fields are words, so a reordering would not throw, only exchange
             // values.
             dataArrayCreator.AddWord(BomMajorVersion);
                this.BomMajorVersion = BomMajorVersion;
             dataArrayCreator.AddWord(BomMinorVersion);
                this.BomMinorVersion = BomMinorVersion;
             dataArrayCreator.AddWord(PcbMajorVersion);
                this.PcbMajorVersion = PcbMajorVersion;
             dataArrayCreator.AddWord(PcbMinorVersion);
                this.PcbMinorVersion = PcbMinorVersion;
             // DualMotor is written last with AddBool, and GetBool reads it back in the parser.
             dataArrayCreator.AddBool(DualMotor);
                this.DualMotor = DualMotor;
            // CreateMessage runs only after DataBytes holds every field.
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Valtabex.Message.Hoist.Sc.SetProductionDataPart2Response" /> class,
        /// used when parsing new messages
        /// </summary>
        /// <param name="destinationAddress">Address of the destination.</param>
        /// <param name="sourceAddress">Address of source.</param>
        /// <param name="dataBytes">Total element length is 13. 
        /// [byte* 0:4] EAN number, 5 bytes. 
        /// [byte* 5:6] Bill of Material version.
        /// [byte* 7:8] Minor Bill of Material version.
        /// [byte* 9:10] Printed Control Board level.
        /// [byte* 11:12] Minor Printed Control Board level.
        /// [byte* 13] If TRUE, this is a Dual motor build</param>
        public SetProductionDataPart2Response(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            // The cast keeps the given list itself, not a copy.
            DataBytes = dataBytes as List<byte>;
                DataArrayConsumer dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
                // Reads mirror the building order: one 64-bit value, four words, one bool.
                EanNumber = dataArrayConsumer.GetUInt64();
                BomMajorVersion = dataArrayConsumer.GetWord();
                BomMinorVersion = dataArrayConsumer.GetWord();
                PcbMajorVersion = dataArrayConsumer.GetWord();
                PcbMinorVersion = dataArrayConsumer.GetWord();
                DualMotor = dataArrayConsumer.GetBool();
        }

        /// <summary>
        /// [byte* 0:4] EAN number, 5 bytes
        /// </summary>
        public ulong EanNumber { get; }

        /// <summary>
        /// [byte* 5:6] Bill of Material version
        /// </summary>
        public ushort BomMajorVersion { get; }

        /// <summary>
        /// [byte* 7:8] Minor Bill of Material version
        /// </summary>
        public ushort BomMinorVersion { get; }

        /// <summary>
        /// [byte* 9:10] Printed Control Board level
        /// </summary>
        public ushort PcbMajorVersion { get; }

        /// <summary>
        /// [byte* 11:12] Minor Printed Control Board level
        /// </summary>
        public ushort PcbMinorVersion { get; }

        /// <summary>
        /// [byte* 13] If TRUE, this is a Dual motor build
        /// </summary>
        public bool DualMotor { get; }

        /// <summary>
        /// Returns a <see cref="T:System.String"></see> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="T:System.String"></see> that represents this instance.</returns>
        public override string ToString()
        {
            // Numbers print as-is and DualMotor prints as True or False.
            return base.ToString() + ", "
               + $"EanNumber: {EanNumber}, "
               + $"BomMajorVersion: {BomMajorVersion}, "
               + $"BomMinorVersion: {BomMinorVersion}, "
               + $"PcbMajorVersion: {PcbMajorVersion}, "
               + $"PcbMinorVersion: {PcbMinorVersion}, "
               + $"DualMotor: {DualMotor}";
        }
    }
}
