/*
 * Sends an MPC request for the lift settings that carries no fields of its own. Its overrides give
 * the RequestMessage base 3 attempts, 1000 ms, and GetLiftSettingsResponse as the expected reply
 * type.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Hoist.Mpc;

namespace Valtabex.Message.Hoist.Mpc
{
	public class GetLiftSettingsMessage : RequestMessage
	{
		#region Constructor
		
		
		protected override Int32 DefaultAttempts => 3;
		protected override Int32 DefaultTimeMs => 1000;
		protected override Type DefaultResponse => typeof(GetLiftSettingsResponse);
		public GetLiftSettingsMessage(DestinationAddress destinationAddress) : base(destinationAddress)
		{
			this.TelegramType = TelegramType.MpcRequest;
			// Only the message type and telegram type go into the creator, so DataBytes holds
			// whatever the creator produces for a request with no fields.
			var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_LIFT_SETTINGS, this.TelegramType);this.DataBytes = dataArrayCreator.DataBytes;
			this.CreateMessage();
		}
		
		#endregion

		#region Construct From Payload
		
		/// <summary>
		/// The sourceAddress parameter is neither passed to the base, which takes only the
		/// destination, nor stored. DataBytes stays null unless dataBytes is a List&lt;byte&gt;.
		/// </summary>
		public GetLiftSettingsMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
				: base(destinationAddress)
		{
			this.TelegramType = TelegramType.MpcRequest;
			this.DataBytes = dataBytes as List<byte>;
		}
		
		#endregion

		#region Properties
		
		/// <summary>
		/// Returns an empty string when the base text is null.
		/// </summary>
		public override String ToString() { return base.ToString() ?? "";}

		#endregion

	}
}
