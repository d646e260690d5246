/*
 * Sends or parses the first part of MPC production data: a timestamp, a serial number and a batch
 * number. Building appends one double word and two 64-bit values and then calls CreateMessage, and
 * parsing reads them in that order. SetMpcProductionDataPart1Response is the paired reply, and it
 * carries no fields of its own.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetMpcProductionDataPart1Message : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(SetMpcProductionDataPart1Response);

        public SetMpcProductionDataPart1Message(DestinationAddress destinationAddress, uint ProductionTimestamp, ulong SerialNumber, ulong BatchNumber) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            var tempDataBytes = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_MPC_PRODUCTION_DATA_PART_1, TelegramType);

            // The timestamp is a uint and is stored as given; nothing here converts it to a date.
            tempDataBytes.AddDoubleWord(ProductionTimestamp);          //ProductionTimestamp
            this.ProductionTimestamp = ProductionTimestamp;

            // Serial and batch numbers use the 64-bit writer, so the full ulong range is kept.
            tempDataBytes.AddUInt64(SerialNumber);          //SerialNumber
            this.SerialNumber = SerialNumber;

            tempDataBytes.AddUInt64(BatchNumber);          //BatchNumber
            this.BatchNumber = BatchNumber;

            this.DataBytes = tempDataBytes.DataBytes;
            this.CreateMessage();
        }

        public SetMpcProductionDataPart1Message(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            // TelegramType is set before the consumer is made, since the consumer is given it.
            this.TelegramType = TelegramType.MpcRequest;
            this.DataBytes = dataBytes as List<byte>;

            var tempDataBytes = new DataArrayConsumer(this.DataBytes, TelegramType);

            // The read order has to match the writes: timestamp, serial, then batch.
            ProductionTimestamp = tempDataBytes.GetDoubleWord();

            SerialNumber = tempDataBytes.GetUInt64();

            BatchNumber = tempDataBytes.GetUInt64();
        }

        public uint ProductionTimestamp { get; }
        public ulong SerialNumber { get; }
        public ulong BatchNumber { get; }

        public override string ToString()
        {
            return base.ToString() + ", " +
                $"ProductionTimestamp: {ProductionTimestamp}, " +
                $"SerialNumber: {SerialNumber}, " +
                $"BatchNumber: {BatchNumber}"
                ;
        }
    }
}
