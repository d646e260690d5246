/*
 * Builds and parses the MPC response that reports the installation motor's state, whether it is
 * installed, and a 32-bit strap check load in watts. When sending, the fields go into a
 * DataArrayCreator in this order: state byte, bool, double word. CreateMessage then runs. When
 * receiving, a DataArrayConsumer reads the fields back from the payload in the same order.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Hoist.Mpc;

namespace Valtabex.Message.Hoist.Mpc
{
	public class GetInstallationMotorStatusResponse : Message
	{
		#region Constructor
		
		public GetInstallationMotorStatusResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, InstallationMotorState State, Boolean Installed, UInt32 StrapCheckLoadWatt)
			: base(destinationAddress, sourceAddress)
		{
			this.TelegramType = TelegramType.MpcResponse;
			var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_INSTALLATION_MOTOR_STATUS, this.TelegramType);
			// The enum is sent as its Byte value. The payload constructor casts the byte back, and
			// that cast accepts any byte, including values with no named InstallationMotorState
			// member.
			dataArrayCreator.AddByte((Byte) State);
			this.State = State;
			dataArrayCreator.AddBool(Installed);
			this.Installed = Installed;
			dataArrayCreator.AddDoubleWord(StrapCheckLoadWatt);
			this.StrapCheckLoadWatt = StrapCheckLoadWatt;
			this.DataBytes = dataArrayCreator.DataBytes;
			this.CreateMessage();
		}
		
		#endregion

		#region Construct From Payload
		
		public GetInstallationMotorStatusResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
				: base(destinationAddress, sourceAddress)
		{
			this.TelegramType = TelegramType.MpcResponse;
			// The as cast leaves DataBytes null unless dataBytes is a List<byte>. Unlike the other
			// constructor, this one does not call CreateMessage.
			this.DataBytes = dataBytes as List<byte>;
			var dataArrayConsumer = new DataArrayConsumer(this.DataBytes, this.TelegramType);
			this.State = (InstallationMotorState) dataArrayConsumer.GetByte();
			this.Installed = dataArrayConsumer.GetBool();
			this.StrapCheckLoadWatt = dataArrayConsumer.GetDoubleWord();
		}
		
		#endregion

		#region Properties
		
		public InstallationMotorState State { get; }
		public Boolean Installed { get; }
		public UInt32 StrapCheckLoadWatt { get; }
		public override String ToString() { return base.ToString() + ", " + "State: " + this.State + ", " + "Installed: " + this.Installed + ", " + "StrapCheckLoadWatt: " + this.StrapCheckLoadWatt;}

		#endregion

	}
}
