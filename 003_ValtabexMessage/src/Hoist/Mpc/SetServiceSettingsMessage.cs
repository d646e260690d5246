/*
 * Builds and decodes the MPC request that sets service settings. The payload holds
 * LastServiceDate, NextServiceDate, Enabled and ExpirationDate, in that order: three double words
 * with a bool between the second and third. The first constructor encodes the values with
 * DataArrayCreator and calls CreateMessage once the payload is complete. The second decodes
 * received bytes with DataArrayConsumer and fills the same read-only properties, which ToString
 * lists.
 */
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetServiceSettingsMessage : RequestMessage
    {
        /// <summary>
        /// RequestMessage reads these overrides: three attempts, 1000 ms per attempt, and
        /// SetServiceSettingsResponse as the expected reply.
        /// </summary>
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(SetServiceSettingsResponse);

        public SetServiceSettingsMessage(Valtabex.Message.Enums.DestinationAddress destinationAddress, uint LastServiceDate, uint NextServiceDate, bool Enabled, uint ExpirationDate)
            : base(destinationAddress)
        {
            TelegramType = Valtabex.Message.Enums.TelegramType.MpcRequest;
            var dataArray = new Valtabex.Message.HoistParser.DataArrayCreator(Valtabex.Message.Enums.MessageType.MPC_MESSAGE_SET_SERVICE_SETTINGS, TelegramType);
            // Write order is part of the wire layout: the two dates, then the bool, then
            // ExpirationDate; changing it breaks the matching reads in the parsing constructor.
            dataArray.AddDoubleWord(LastServiceDate);
            this.LastServiceDate = LastServiceDate;
            dataArray.AddDoubleWord(NextServiceDate);
            this.NextServiceDate = NextServiceDate;
            dataArray.AddBool(Enabled);
            this.Enabled = Enabled;
            dataArray.AddDoubleWord(ExpirationDate);
            this.ExpirationDate = ExpirationDate;
            // The payload is assigned before CreateMessage, which is the last step.
            DataBytes = dataArray.DataBytes;
            CreateMessage();
        }

        public SetServiceSettingsMessage(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = Valtabex.Message.Enums.TelegramType.MpcRequest;
            DataBytes = dataBytes as List<byte>;
            var dataArray = new Valtabex.Message.HoistParser.DataArrayConsumer(DataBytes, TelegramType);
            // The reads mirror the write order exactly, so the bool is taken only after both
            // leading double words.
            LastServiceDate = dataArray.GetDoubleWord();
            NextServiceDate = dataArray.GetDoubleWord();
            Enabled = dataArray.GetBool();
            ExpirationDate = dataArray.GetDoubleWord();
        }

        public uint LastServiceDate { get; }
        public uint NextServiceDate { get; }
        public bool Enabled { get; }
        public uint ExpirationDate { get; }

        public override string ToString() =>
            base.ToString() + ", " +
            $"LastServiceDate: {LastServiceDate}, " +
            $"NextServiceDate: {NextServiceDate}, " +
            $"Enabled: {Enabled}, " +
            $"ExpirationDate: {ExpirationDate}";
    }

}
