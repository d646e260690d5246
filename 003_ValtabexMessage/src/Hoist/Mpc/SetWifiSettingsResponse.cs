/*
 * Represents the MPC response for the Wi-Fi settings command as four flags and a 32-bit expiration
 * value, and converts between those values and a payload byte list. One constructor builds an
 * outgoing message: it writes the fields in a fixed order with DataArrayCreator, stores them in
 * the read-only properties and then calls CreateMessage. The other constructor rebuilds the
 * properties from received bytes with DataArrayConsumer, reading in that same order. The two
 * constructors must therefore be kept in step whenever a field is added or moved.
 */
namespace Valtabex.Message.Hoist.Mpc
{
    using Valtabex.Message.Enums;
    using Valtabex.Message.HoistParser;
    using System.Collections.Generic;

    public class SetWifiSettingsResponse : Message
    {
        public SetWifiSettingsResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            bool Enabled,
            bool TestEnabled,
            bool LocationDataEnabled,
            bool SendDataEnabled,
            uint ExpirationDate)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            // The creator is keyed on the Wi-Fi settings message type and on the telegram type set
            // on the line above, so TelegramType must be assigned before this line.
            DataArrayCreator dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_WIFI_SETTINGS, TelegramType);

            dataArray.AddBool(Enabled);
            this.Enabled = Enabled;
            dataArray.AddBool(TestEnabled);
            this.TestEnabled = TestEnabled;
            dataArray.AddBool(LocationDataEnabled);
            this.LocationDataEnabled = LocationDataEnabled;
            dataArray.AddBool(SendDataEnabled);
            this.SendDataEnabled = SendDataEnabled;
            // ExpirationDate is written last, after the four flags, and the parsing constructor
            // also reads it last.
            dataArray.AddDoubleWord(ExpirationDate);
            this.ExpirationDate = ExpirationDate;

            DataBytes = dataArray.DataBytes;

            // Called only after DataBytes holds the complete payload; the parsing constructor
            // never calls it.
            CreateMessage();
        }

        public SetWifiSettingsResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            // The as cast keeps the caller's own list object when dataBytes is a List<byte>, so
            // this message refers to that list rather than a copy of it.
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer dataArray = new DataArrayConsumer(DataBytes, TelegramType);

            Enabled = dataArray.GetBool();
            TestEnabled = dataArray.GetBool();
            LocationDataEnabled = dataArray.GetBool();
            SendDataEnabled = dataArray.GetBool();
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
                $"ExpirationDate: {ExpirationDate}";
        }
    }
}
