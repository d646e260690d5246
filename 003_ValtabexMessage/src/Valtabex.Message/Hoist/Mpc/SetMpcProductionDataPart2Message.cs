/*
 * Builds or parses the second part of MPC production data: an EAN number and the major and minor
 * versions for BOM and PCB. The building constructor writes one 64-bit value and four words into a
 * DataArrayCreator, in the order EAN, BOM major, BOM minor, PCB major, PCB minor, and then calls
 * CreateMessage. The parsing constructor reads those five values back in the same order, because
 * the payload is matched by position only. SetMpcProductionDataPart2Response is the reply type
 * handed to the RequestMessage base.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetMpcProductionDataPart2Message : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(SetMpcProductionDataPart2Response);

        public SetMpcProductionDataPart2Message(DestinationAddress destinationAddress, ulong EanNumber, ushort BomMajorVersion, ushort BomMinorVersion, ushort PcbMajorVersion, ushort PcbMinorVersion) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            var tempDataBytes = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_MPC_PRODUCTION_DATA_PART_2, TelegramType);

            tempDataBytes.AddUInt64(EanNumber);          //EanNumber
            this.EanNumber = EanNumber;

            // Each version number is written as a separate ushort word, so major and minor are
            // never packed together.
            tempDataBytes.AddWord(BomMajorVersion);          //BomMajorVersion
            this.BomMajorVersion = BomMajorVersion;

            tempDataBytes.AddWord(BomMinorVersion);          //BomMinorVersion
            this.BomMinorVersion = BomMinorVersion;

            tempDataBytes.AddWord(PcbMajorVersion);          //PcbMajorVersion
            this.PcbMajorVersion = PcbMajorVersion;

            tempDataBytes.AddWord(PcbMinorVersion);          //PcbMinorVersion
            this.PcbMinorVersion = PcbMinorVersion;

            this.DataBytes = tempDataBytes.DataBytes;
            this.CreateMessage();
        }

        public SetMpcProductionDataPart2Message(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            this.TelegramType = TelegramType.MpcRequest;
            this.DataBytes = dataBytes as List<byte>;

            var tempDataBytes = new DataArrayConsumer(this.DataBytes, TelegramType);

            // Swapping two of the four word reads would still succeed, since they share a type,
            // but it would assign the values to the wrong properties.
            EanNumber = tempDataBytes.GetUInt64();

            BomMajorVersion = tempDataBytes.GetWord();

            BomMinorVersion = tempDataBytes.GetWord();

            PcbMajorVersion = tempDataBytes.GetWord();

            PcbMinorVersion = tempDataBytes.GetWord();
        }

        /// <summary>
        /// The properties are set once, in whichever constructor ran.
        /// </summary>
        public ulong EanNumber { get; }
        public ushort BomMajorVersion { get; }
        public ushort BomMinorVersion { get; }
        public ushort PcbMajorVersion { get; }
        public ushort PcbMinorVersion { get; }

        public override string ToString()
        {
            return base.ToString() + ", " +
                $"EanNumber: {EanNumber}, " +
                $"BomMajorVersion: {BomMajorVersion}, " +
                $"BomMinorVersion: {BomMinorVersion}, " +
                $"PcbMajorVersion: {PcbMajorVersion}, " +
                $"PcbMinorVersion: {PcbMinorVersion}"
                ;
        }
    }
}
