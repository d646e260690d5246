/*
 * Raised when a module answers with a different counter than the one requested.
 */
using Valtabex.Core.Enums;

namespace Valtabex.Core.Exceptions
{
	public class WrongCounterException : System.Exception
	{
		public WrongCounterException(int requestedCounter, int receivedCounter, ModuleType module)
			: base($"Counter {requestedCounter} was requested, but counter {receivedCounter} was received from module {module}")
		{
			// The module appears only in the message; no property keeps it.
			ReceivedCounter = receivedCounter;
			RequestedCounter = requestedCounter;
		}

		public int RequestedCounter { get; }

		public int ReceivedCounter { get; }
	}
}
