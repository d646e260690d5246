/*
 * Defines the request for the second block of production data and its reply. The request has no
 * fields beyond its message type and declares three attempts, a 1000 ms time value and
 * GetProductionDataPart2Response as the reply type. The reply payload is EanNumber as a UInt64,
 * then four words for the BOM and PCB major and minor versions, then a final bool, DualMotor. The
 * field constructor appends these in order and calls CreateMessage; the byte constructor reads
 * them back in the same order without calling it.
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
    public partial class GetProductionDataPart2Message : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(GetProductionDataPart2Response);

        public GetProductionDataPart2Message(DestinationAddress destinationAddress) :
            base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;

            var data = new DataArrayCreator(MessageType.SC_MESSAGE_GET_PRODUCTION_DATA_PART_2, TelegramType);

            DataBytes = data.DataBytes;
            CreateMessage();
        }

        /// <summary>
        /// Keeps the received bytes and passes only the destination to the base; sourceAddress is
        /// not used.
        /// </summary>
        public GetProductionDataPart2Message(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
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
    public partial class GetProductionDataPart2Response : Message
    {
        public GetProductionDataPart2Response(DestinationAddress destinationAddress, SourceAddress sourceAddress,
                    ulong EanNumber, ushort BomMajorVersion, ushort BomMinorVersion, ushort PcbMajorVersion,
                    ushort PcbMinorVersion, bool DualMotor) :
            base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;

            var data = new DataArrayCreator(MessageType.SC_MESSAGE_GET_PRODUCTION_DATA_PART_2, TelegramType);

            data.AddUInt64(EanNumber);
            this.EanNumber = EanNumber;
            // The four version words share one type, so only their order tells them apart: BOM
            // major, BOM minor, PCB major, PCB minor.
            data.AddWord(BomMajorVersion);
            this.BomMajorVersion = BomMajorVersion;
            data.AddWord(BomMinorVersion);
            this.BomMinorVersion = BomMinorVersion;
            data.AddWord(PcbMajorVersion);
            this.PcbMajorVersion = PcbMajorVersion;
            data.AddWord(PcbMinorVersion);
            this.PcbMinorVersion = PcbMinorVersion;
            // DualMotor is the last field written, so it ends the payload.
            data.AddBool(DualMotor);
            this.DualMotor = DualMotor;


            DataBytes = data.DataBytes;
            CreateMessage();
        }

        public GetProductionDataPart2Response(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
            base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            DataBytes = dataBytes as List<byte>;
            var data = new DataArrayConsumer(DataBytes, TelegramType);
            // Each Get call advances the consumer, so these reads must follow the append order of
            // the field constructor exactly; reading a word before the UInt64 would misalign every
            // later field.
            EanNumber = data.GetUInt64();
            BomMajorVersion = data.GetWord();
            BomMinorVersion = data.GetWord();
            PcbMajorVersion = data.GetWord();
            PcbMinorVersion = data.GetWord();
            DualMotor = data.GetBool();
        }

        public ulong EanNumber { get; }
        public ushort BomMajorVersion { get; }
        public ushort BomMinorVersion { get; }
        public ushort PcbMajorVersion { get; }
        public ushort PcbMinorVersion { get; }
        public bool DualMotor { get; }
        public override string ToString()
        {
            // Each field prints as its name and value, separated by commas after the base text.
            return base.ToString() +
                $", EanNumber: {EanNumber}, " +
                $"BomMajorVersion: {BomMajorVersion}, " +
                $"BomMinorVersion: {BomMinorVersion}, " +
                $"PcbMajorVersion: {PcbMajorVersion}, " +
                $"PcbMinorVersion: {PcbMinorVersion}, " +
                $"DualMotor: {DualMotor}";
        }
    }
    #endregion
}
