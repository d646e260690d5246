/*
 * Carries the requested and remaining hoist id of a module whose id did not change as requested.
 */
using Valtabex.Core.Enums;

namespace Valtabex.Core.Exceptions
{
	public class HoistIdWriteException : System.Exception
	{
		public HoistIdWriteException(ModuleType module,
			string requestedValue, string remainingValue)
			: base($"Hoist id was requested to be written to \"{requestedValue}\" on module {module}, but its value remains \"{remainingValue}\"")
		{
			Module = module;
			RequestedValue = requestedValue;
			RemainingValue = remainingValue;
		}

		public string RequestedValue { get; }

		public string RemainingValue { get; }

		public ModuleType Module { get; }
	}
}
