namespace Valtabex.Message.Hoist.Sc
{
    using System;
    using System.Collections.Generic;
    using Enums;
    using HoistParser;

    /// <inheritdoc />
    /// <summary>
    /// Sends Production Data Part 2 to SC. SC will respond with a <see cref="SetProductionDataPart2Response" />. Use <see cref="Message.ExpectedResponse" />.SendAndAwaitResponse()
    /// </summary>
    public class SetProductionDataPart2Message : RequestMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Valtabex.Message.Hoist.Sc.SetProductionDataPart2Message" /> class,
        /// used when construction the message
        /// </summary>
        /// <param name="destinationAddress">Address of the destination.</param>
        /// <param name="EanNumber">EAN number, 5 bytes</param>
        /// <param name="BomMajorVersion">Bill of Material version</param>
        /// <param name="BomMinorVersion">Minor Bill of Material version</param>
        /// <param name="PcbMajorVersion">Printed Control Board level</param>
        /// <param name="PcbMinorVersion">Minor Printed Control Board level</param>
        /// <param name="DualMotor">If TRUE, this is a Dual motor build</param>
        public SetProductionDataPart2Message(
            DestinationAddress destinationAddress,
            ulong EanNumber,
            ushort BomMajorVersion,
            ushort BomMinorVersion,
            ushort PcbMajorVersion,
            ushort PcbMinorVersion,
            bool DualMotor)
            : base(destinationAddress)
        {
            // TelegramType is set before the creator, which is built with it.
            TelegramType = TelegramType.ScRequest;
                // The payload is keyed by SC_MESSAGE_SET_PRODUCTION_DATA_PART_2 with the request
                // telegram type.
                DataArrayCreator dataArrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_PRODUCTION_DATA_PART_2, TelegramType);
             // The write order is EAN, BOM major, BOM minor, PCB major, PCB minor, DualMotor, and
             // the parsing constructor reads in exactly this order. The EAN goes out as one 64-bit
             // value through AddUInt64.
             dataArrayCreator.AddUInt64(EanNumber);
                this.EanNumber = EanNumber;
             // The four version fields are all words, so reordering them raises no error but
             // silently swaps their meaning on the receiving side.
             dataArrayCreator.AddWord(BomMajorVersion);
                this.BomMajorVersion = BomMajorVersion;
             dataArrayCreator.AddWord(BomMinorVersion);
                this.BomMinorVersion = BomMinorVersion;
             dataArrayCreator.AddWord(PcbMajorVersion);
                this.PcbMajorVersion = PcbMajorVersion;
             dataArrayCreator.AddWord(PcbMinorVersion);
                this.PcbMinorVersion = PcbMinorVersion;
             // DualMotor is last. Its byte form is left to AddBool here and GetBool in the parser,
             // which must agree.
             dataArrayCreator.AddBool(DualMotor);
                this.DualMotor = DualMotor;
            // DataBytes is assigned after the last field, and CreateMessage is called only on the
            // complete payload.
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Valtabex.Message.Hoist.Sc.SetProductionDataPart2Message" /> class,
        /// used when parsing new messages
        /// </summary>
        /// <param name="destinationAddress">Address of the destination.</param>
        /// <param name="sourceAddress">Address of source.</param>
        /// <param name="dataBytes">Total element length is 13. [byte* 0:4] EAN number, 5 bytes. [byte* 5:6] Bill of Material version. [byte* 7:8] Minor Bill of Material version. [byte* 9:10] Printed Control Board level. [byte* 11:12] Minor Printed Control Board level. [byte* 13] If TRUE, this is a Dual motor build</param>
        public SetProductionDataPart2Message(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            // The cast keeps the given list itself, not a copy.
            DataBytes = dataBytes as List<byte>;
                DataArrayConsumer dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
                // Reads follow the building order: one 64-bit value, four words, one bool.
                EanNumber = dataArrayConsumer.GetUInt64();
                BomMajorVersion = dataArrayConsumer.GetWord();
                BomMinorVersion = dataArrayConsumer.GetWord();
                PcbMajorVersion = dataArrayConsumer.GetWord();
                PcbMinorVersion = dataArrayConsumer.GetWord();
                // The bool is read last, matching its position in the building constructor.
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
        /// Returns the default number of send attempts. Note that this may vary depending on programmed
        /// Valtabex Hoist Support part numbers.
        /// </summary>
        protected override int DefaultAttempts => 3;

        /// <summary>
        /// Returns the expected default response time. Note that this may vary depending on programmed
        /// Valtabex Hoist Support part numbers.
        /// </summary>
        protected override int DefaultTimeMs => 1000;

        /// <summary>
        /// Returns an object of an expected response message. This value is used by default in <see cref="Message.ExpectedResponse" />,
        /// unless assigned externally.
        /// </summary>
        protected override Type DefaultResponse => typeof(SetProductionDataPart2Response);

        /// <summary>
        /// Returns a <see cref="T:System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="T:System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // The versions print as plain numbers and DualMotor prints as True or False.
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
