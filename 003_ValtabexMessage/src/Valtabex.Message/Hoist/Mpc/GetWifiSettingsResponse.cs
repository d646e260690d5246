/*
 * Carries the Wi-Fi settings answer: four boolean flags followed by a 32-bit unsigned
 * ExpirationDate. The first constructor appends them in that order through DataArrayCreator and
 * calls CreateMessage. The second reads them back in the same order through DataArrayConsumer into
 * read-only properties.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
	public class GetWifiSettingsResponse : Message
	{
		public GetWifiSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, bool Enabled, bool TestEnabled, bool LocationDataEnabled, bool SendDataEnabled, uint ExpirationDate) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.MpcResponse;

			var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_WIFI_SETTINGS, TelegramType);

			// The flag order Enabled, TestEnabled, LocationDataEnabled, SendDataEnabled is the
			// wire order and must match the parsing constructor.
			dataArrayCreator.AddBool(Enabled);
			this.Enabled = Enabled;

			dataArrayCreator.AddBool(TestEnabled);
			this.TestEnabled = TestEnabled;

			dataArrayCreator.AddBool(LocationDataEnabled);
			this.LocationDataEnabled = LocationDataEnabled;

			dataArrayCreator.AddBool(SendDataEnabled);
			this.SendDataEnabled = SendDataEnabled;

			// ExpirationDate goes last as a double word, matching the uint property. It is stored
			// exactly as given, with no conversion.
			dataArrayCreator.AddDoubleWord(ExpirationDate);
			this.ExpirationDate = ExpirationDate;

			DataBytes = dataArrayCreator.DataBytes;
			CreateMessage();
		}

		/// <summary>
		/// Reads the four flags and then the double word, mirroring the writes above. Reordering
		/// either side shifts every later field.
		/// </summary>
		public GetWifiSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.MpcResponse;
			DataBytes = dataBytes as List<byte>;

			var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);

			Enabled = dataArrayConsumer.GetBool();
			TestEnabled = dataArrayConsumer.GetBool();
			LocationDataEnabled = dataArrayConsumer.GetBool();
			SendDataEnabled = dataArrayConsumer.GetBool();
			ExpirationDate = dataArrayConsumer.GetDoubleWord();
		}

		public bool Enabled { get; }
		public bool TestEnabled { get; }
		public bool LocationDataEnabled { get; }
		public bool SendDataEnabled { get; }
		public uint ExpirationDate { get; }

		/// <summary>
		/// ExpirationDate prints as its raw unsigned number, not as a formatted date.
		/// </summary>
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
