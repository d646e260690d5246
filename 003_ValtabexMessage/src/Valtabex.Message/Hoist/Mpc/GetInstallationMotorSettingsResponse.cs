/*
 * Builds and parses the MPC response that carries four 16-bit watt settings and an enabled flag
 * for the installation motor. The first constructor writes the fields into a DataArrayCreator
 * tagged with the settings message type, keeps them as properties and calls CreateMessage. The
 * second constructor reads the same fields back from a received payload with a DataArrayConsumer.
 * The consumer reads the fields one after another with no offsets, so both constructors must keep
 * the same order: four words, then one bool.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Hoist.Mpc;

namespace Valtabex.Message.Hoist.Mpc
{
	public class GetInstallationMotorSettingsResponse : Message
	{
		#region Constructor
		
		public GetInstallationMotorSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, UInt16 MaxLoadToInstallWatt, UInt16 OverloadedWatt, UInt16 BlockedWatt, UInt16 DirectionDiffWatt, Boolean Enabled)
			: base(destinationAddress, sourceAddress)
		{
			// TelegramType is set before anything else because the creator is built from it, and
			// the payload constructor builds its consumer from it in the same way.
			this.TelegramType = TelegramType.MpcResponse;
			var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_INSTALLATION_MOTOR_SETTINGS, this.TelegramType);
			dataArrayCreator.AddWord(MaxLoadToInstallWatt);
			// The parameter has the same name as the property, so the this. prefix is what makes
			// this line set the property rather than assign the parameter to itself.
			this.MaxLoadToInstallWatt = MaxLoadToInstallWatt;
			dataArrayCreator.AddWord(OverloadedWatt);
			this.OverloadedWatt = OverloadedWatt;
			dataArrayCreator.AddWord(BlockedWatt);
			this.BlockedWatt = BlockedWatt;
			dataArrayCreator.AddWord(DirectionDiffWatt);
			this.DirectionDiffWatt = DirectionDiffWatt;
			dataArrayCreator.AddBool(Enabled);
			this.Enabled = Enabled;
			this.DataBytes = dataArrayCreator.DataBytes;
			this.CreateMessage();
		}
		
		#endregion

		#region Construct From Payload
		
		public GetInstallationMotorSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
				: base(destinationAddress, sourceAddress)
		{
			this.TelegramType = TelegramType.MpcResponse;
			// The as cast gives null for any sequence that is not a List<byte>, so callers need to
			// pass a List<byte>. CreateMessage is not called here, so the received bytes are kept
			// as they arrived.
			this.DataBytes = dataBytes as List<byte>;
			var dataArrayConsumer = new DataArrayConsumer(this.DataBytes, this.TelegramType);
			this.MaxLoadToInstallWatt = dataArrayConsumer.GetWord();
			this.OverloadedWatt = dataArrayConsumer.GetWord();
			this.BlockedWatt = dataArrayConsumer.GetWord();
			this.DirectionDiffWatt = dataArrayConsumer.GetWord();
			this.Enabled = dataArrayConsumer.GetBool();
		}
		
		#endregion

		#region Properties
		
		public UInt16 MaxLoadToInstallWatt { get; }
		public UInt16 OverloadedWatt { get; }
		public UInt16 BlockedWatt { get; }
		public UInt16 DirectionDiffWatt { get; }
		public Boolean Enabled { get; }
		public override String ToString() { return base.ToString() + ", " + "MaxLoadToInstallWatt: " + this.MaxLoadToInstallWatt + ", " + "OverloadedWatt: " + this.OverloadedWatt + ", " + "BlockedWatt: " + this.BlockedWatt + ", " + "DirectionDiffWatt: " + this.DirectionDiffWatt + ", " + "Enabled: " + this.Enabled;}

		#endregion

	}
}
