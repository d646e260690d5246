/*
 * Raised when week statistics remain after a clear request, carrying the module and both remaining
 * values.
 */
using Valtabex.Core.Enums;

namespace Valtabex.Core.Exceptions
{
	public class ClearWeekStatisticsException : System.Exception
	{
		public ClearWeekStatisticsException(ModuleType module, int remainingTotalLiftsLastWeek,
			int remainingAverageLiftsPerLift)
			: base($"Week statistics were requested to be cleared, but the total number of lifts last week remains at {remainingTotalLiftsLastWeek} and the average number of lifts per week remains at {remainingAverageLiftsPerLift}")
		{
			Module = module;
			RemainingTotalLiftsLastWeek = remainingTotalLiftsLastWeek;
			// The argument remainingAverageLiftsPerLift is stored as
			// RemainingAverageLiftsLastWeek, and the message calls it the average lifts per week.
			RemainingAverageLiftsLastWeek = remainingAverageLiftsPerLift;
		}

		public int RemainingTotalLiftsLastWeek { get; }

		public int RemainingAverageLiftsLastWeek { get; }

		public ModuleType Module { get; }
	}
}
