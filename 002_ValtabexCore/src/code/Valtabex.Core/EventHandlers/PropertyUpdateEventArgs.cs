/*
 * Event data for step progress within one property update.
 */
using System;

namespace Valtabex.Core.EventHandlers
{
	public class PropertyUpdateEventArgs : EventArgs
	{
		public PropertyUpdateEventArgs(int numberOfSteps, int numberOfCompletedSteps)
		{
			NumberOfSteps = numberOfSteps;
			NumberOfCompletedSteps = numberOfCompletedSteps;
		}

		public int NumberOfSteps { get; }

		public int NumberOfCompletedSteps { get; }

		public override string ToString()
		{
			return $"PropertyUpdateEvent. {GetFraction() * 100:F2}%";
		}

		public double GetFraction()
		{
			// The cast to double comes before the division, so 1 of 4 steps gives 0.25 rather than
			// the integer result 0.
			return (double) NumberOfCompletedSteps / NumberOfSteps;
		}
	}
}
