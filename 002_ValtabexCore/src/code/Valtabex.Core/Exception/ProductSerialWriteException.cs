/*
 * Carries the requested and remaining product serial number after a write that did not take
 * effect.
 */
using Valtabex.Message.Enums;

namespace Valtabex.Core.Exceptions
{
	public class
		ProductSerialWriteException : System.Exception
	{
		public ProductSerialWriteException(DestinationAddress module, string requestedValue, string remainingValue)
			: base($"Product serial number was requested to be written to \"{requestedValue}\" on module {module}, but its value remains \"{remainingValue}\"")
		{
			Module = module;
			RequestedValue = requestedValue;
			RemainingValue = remainingValue;
		}

		public string RequestedValue { get; }

		public string RemainingValue { get; }

		/// <summary>
		/// Unlike the hoist id and next service date exceptions, the module is kept as a
		/// DestinationAddress rather than a ModuleType.
		/// </summary>
		public DestinationAddress Module { get; }
	}
}
