/*
 * Builds and decodes the request that sets wifi settings. The payload is four bools followed by a
 * 32-bit ExpirationDate. The encoding constructor writes the fields in a fixed order and the
 * decoding constructor reads them back in that same order. The class reports three attempts and
 * 1000 ms as its defaults, and expects SetWifiSettingsResponse as the reply.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetWifiSettingsMessage : RequestMessage
    {
        protected override int DefaultAttempts { get => 3; }
        protected override int DefaultTimeMs { get => 1000; }

        protected override Type DefaultResponse => typeof(SetWifiSettingsResponse);

        public SetWifiSettingsMessage(DestinationAddress destinationAddress, 
                                      bool Enabled,
                                      bool TestEnabled,
                                      bool LocationDataEnabled,
                                      bool SendDataEnabled,
                                      uint ExpirationDate
                                      ) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            var dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_WIFI_SETTINGS, TelegramType);
            // The write order is Enabled, TestEnabled, LocationDataEnabled, SendDataEnabled, then
            // ExpirationDate. Reordering these lines without changing the decoder would swap the
            // meaning of the flags.
            dataArray.AddBool(Enabled);
            this.Enabled = Enabled;
            dataArray.AddBool(TestEnabled);
            this.TestEnabled = TestEnabled;
            dataArray.AddBool(LocationDataEnabled);
            this.LocationDataEnabled = LocationDataEnabled;
            dataArray.AddBool(SendDataEnabled);
            this.SendDataEnabled = SendDataEnabled;
            // ExpirationDate is a uint written as a double word, so it is stored as a plain 32-bit
            // number and is not converted from any date type here.
            dataArray.AddDoubleWord(ExpirationDate);
            this.ExpirationDate = ExpirationDate;
            DataBytes = dataArray.DataBytes;
            CreateMessage();
        }

        public SetWifiSettingsMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            DataBytes = dataBytes as List<byte>;
            // The consumer reads fields one after another, so these reads must stay in the same
            // order as the Add calls in the encoding constructor.
            var dataArray = new DataArrayConsumer(DataBytes, TelegramType);
            Enabled = dataArray.GetBool();
            TestEnabled = dataArray.GetBool();
            LocationDataEnabled = dataArray.GetBool();
            SendDataEnabled = dataArray.GetBool();
            // ExpirationDate is read last, after the four bools, which matches where the encoder
            // wrote it.
            ExpirationDate = dataArray.GetDoubleWord();
        }
        public bool Enabled { get; }
        public bool TestEnabled { get; }
        public bool LocationDataEnabled { get; }
        public bool SendDataEnabled { get; }
        public uint ExpirationDate { get; }
        public override string ToString()
        {
            return base.ToString() + ", " +
                $"Enabled: {Enabled}, " +
                $"TestEnabled: {TestEnabled}, " +
                $"LocationDataEnabled: {LocationDataEnabled}, " +
                $"SendDataEnabled: {SendDataEnabled}, " +
                $"ExpirationDate: {ExpirationDate}"
                ;
        }
    }
}
