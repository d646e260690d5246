/*
 * Raised when a counter keeps a different value after a write request; it records the index, the
 * requested value and the remaining value.
 */
using Valtabex.Message.Enums;
using System;
using Valtabex.Core.Enums;

namespace Valtabex.Core.Exceptions.ThirdGen
{
	public class CounterWriteException : System.Exception
	{
		public CounterWriteException(int counterIndex, ModuleType module,
			int requestedValue, int remainingValue)
			: base($"Counter {counterIndex} was requested to be written to {requestedValue} on module {module}, but its value remains {remainingValue}")
		{
			CounterIndex = counterIndex;
			Module = module;
			RequestedValue = requestedValue;
			RemainingValue = remainingValue;
		}

		/// <summary>
		/// Overload for message-level values: the module arrives as a DestinationAddress, so Module
		/// keeps the default ModuleType value and the address appears only in the message.
		/// </summary>
		public CounterWriteException(ushort counterIndex, DestinationAddress module, uint requestedValue, uint remainingValue)
			: base($"Counter {counterIndex} was requested to be written to {requestedValue} on module {module}, but its value remains {remainingValue}")
		{
			CounterIndex = counterIndex;
			// The unsigned values are cast to int to fit the shared properties.
			RequestedValue = (int)requestedValue;
			RemainingValue = (int)remainingValue;
		}

		public int CounterIndex { get; }

		public ModuleType Module { get; }

		public int RequestedValue { get; }

		public int RemainingValue { get; }
	}
}
