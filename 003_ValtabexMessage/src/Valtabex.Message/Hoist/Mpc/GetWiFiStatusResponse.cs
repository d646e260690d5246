/*
 * Carries the Wi-Fi status answer as eight fields: two enum values sent as one byte each, then six
 * booleans. One constructor builds the payload from field values with DataArrayCreator and then
 * calls CreateMessage. The other constructor takes received payload bytes and reads the same
 * fields back through DataArrayConsumer. Both paths fill the same read-only properties, so the
 * field order in the two constructors must stay identical.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
	public class GetWifiStatusResponse : Message
	{
		/// <summary>
		/// Each value is appended to the payload and stored in its property in the same step, so
		/// the properties match the bytes that were written. The payload is tagged with
		/// MPC_MESSAGE_GET_WIFI_STATUS and the MpcResponse telegram type set just above.
		/// </summary>
		public GetWifiStatusResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, WifiState State, WirelessEvent LatestStatus, bool ApConnected, bool ApHasBeenConnected, bool CloudConnected, bool CloudHasBeenConnected, bool NtpSyncSucceeded, bool NtpSyncHasSucceeded) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.MpcResponse;

			var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_WIFI_STATUS, TelegramType);

			// WifiState is narrowed to a single byte, and the parsing constructor casts that byte
			// straight back.
			dataArrayCreator.AddByte((byte)State);
			this.State = State;

			dataArrayCreator.AddByte((byte)LatestStatus);
			this.LatestStatus = LatestStatus;

			dataArrayCreator.AddBool(ApConnected);
			this.ApConnected = ApConnected;

			dataArrayCreator.AddBool(ApHasBeenConnected);
			this.ApHasBeenConnected = ApHasBeenConnected;

			dataArrayCreator.AddBool(CloudConnected);
			this.CloudConnected = CloudConnected;

			dataArrayCreator.AddBool(CloudHasBeenConnected);
			this.CloudHasBeenConnected = CloudHasBeenConnected;

			dataArrayCreator.AddBool(NtpSyncSucceeded);
			this.NtpSyncSucceeded = NtpSyncSucceeded;

			dataArrayCreator.AddBool(NtpSyncHasSucceeded);
			this.NtpSyncHasSucceeded = NtpSyncHasSucceeded;

			// CreateMessage comes last, so it runs only once DataBytes holds every field.
			DataBytes = dataArrayCreator.DataBytes;
			CreateMessage();
		}

		/// <summary>
		/// Fields are read in exactly the order the first constructor writes them: State,
		/// LatestStatus, then the six flags from ApConnected to NtpSyncHasSucceeded. Adding or
		/// moving a field means changing both constructors together.
		/// </summary>
		public GetWifiStatusResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.MpcResponse;
			DataBytes = dataBytes as List<byte>;

			var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);

			State = (WifiState)dataArrayConsumer.GetByte();
			LatestStatus = (WirelessEvent)dataArrayConsumer.GetByte();
			ApConnected = dataArrayConsumer.GetBool();
			ApHasBeenConnected = dataArrayConsumer.GetBool();
			CloudConnected = dataArrayConsumer.GetBool();
			CloudHasBeenConnected = dataArrayConsumer.GetBool();
			NtpSyncSucceeded = dataArrayConsumer.GetBool();
			NtpSyncHasSucceeded = dataArrayConsumer.GetBool();
		}

		public WifiState State { get; }
		public WirelessEvent LatestStatus { get; }
		public bool ApConnected { get; }
		public bool ApHasBeenConnected { get; }
		public bool CloudConnected { get; }
		public bool CloudHasBeenConnected { get; }
		public bool NtpSyncSucceeded { get; }
		public bool NtpSyncHasSucceeded { get; }

		/// <summary>
		/// Appends each field by name to the base text, for example ", State: …, ApConnected:
		/// True".
		/// </summary>
		public override string ToString()
		{
			return base.ToString() + ", " +
				$"State: {State}, " +
				$"LatestStatus: {LatestStatus}, " +
				$"ApConnected: {ApConnected}, " +
				$"ApHasBeenConnected: {ApHasBeenConnected}, " +
				$"CloudConnected: {CloudConnected}, " +
				$"CloudHasBeenConnected: {CloudHasBeenConnected}, " +
				$"NtpSyncSucceeded: {NtpSyncSucceeded}, " +
				$"NtpSyncHasSucceeded: {NtpSyncHasSucceeded}";
		}
	}
}
