/*
 * Reports a module in a bad communication state, by flag or by a mismatch between expected and
 * actual state.
 */
using Valtabex.Core.Enums;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Exceptions
{
	public class ModuleStateException : System.Exception
	{
		public ModuleStateException(DestinationAddress address,
			ModuleCommunicationFlag communicationFlag)
			: base($"Module {address} has encountered issues and has been marked with the {communicationFlag} flag")
		{
			Address = address;
			// Only CommunicationNotAvailable counts as a missing module; any other flag leaves
			// ModuleMissing false.
			ModuleMissing = communicationFlag == ModuleCommunicationFlag.CommunicationNotAvailable;
		}

		public ModuleStateException(DestinationAddress address,
			ModuleCommunicationState expected, ModuleCommunicationState actual)
			: base($"Module {address} has encountered issues and its actual state {actual} does not match the expected state {expected}")
		{
			Address = address;
			// A state mismatch never marks the module as missing, and the two states appear only
			// in the message.
			ModuleMissing = false;
		}

		public DestinationAddress Address { get; }

		public bool ModuleMissing { get;  }
    }
}
