/*
 * Raised when a request to clear the CLM log leaves items behind, and carries the remaining count.
 */
using System;

namespace Valtabex.Core.Exceptions.ThirdGen
{
	public class ClearClmLogException : System.Exception
	{
		public int RemainingNumberOfCLMLogItems { get; }

		public ClearClmLogException(int remainingNumberOfClmLogItems) :
			base(string.Format("CLM log was requested to be cleared, but the remaining number of CLM log items is {0}", remainingNumberOfClmLogItems))
        {
			RemainingNumberOfCLMLogItems = remainingNumberOfClmLogItems;
		}

		/// <summary>
		/// Accepts an unsigned count, casts it to int and delegates to the main constructor.
		/// </summary>
		public ClearClmLogException(uint remainingNumberOfClmLogItems)
			: this((int)remainingNumberOfClmLogItems)
		{
		}
	}
}
