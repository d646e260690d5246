/*
 * Carries the requested and remaining next service date of a module whose date did not change as
 * requested.
 */
using System;
using Valtabex.Core.Enums;

namespace Valtabex.Core.Exceptions
{
	public class
		NextServiceDateWriteException : System.Exception
	{
		public NextServiceDateWriteException(ModuleType module,
			DateTime requestedValue, DateTime remainingValue)
			: base($"Next service date was requested to be written to \"{requestedValue}\" on module {module}, but its value remains \"{remainingValue}\"")
		{
			Module = module;
			RequestedValue = requestedValue;
			RemainingValue = remainingValue;
		}

		public DateTime RequestedValue { get; }

		public DateTime RemainingValue { get; }

		public ModuleType Module { get; }
	}
}
