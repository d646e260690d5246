/*
 * A fixed-size, zero-indexed array of Counter objects that records which counters need reading,
 * writing or resetting. Callers mark counters by index, or by passing a Counter whose Index (and,
 * for writes, Value) is used. They then ask AnyToRead, AnyToWrite and GetNumberOfCountersToUpdate
 * to drive the transfers. GetAll cuts off the Unavailable counters at the end of the array, so the
 * bulk setters only touch the range up to the last counter that is not Unavailable.
 */
using System.Linq;
using Valtabex.Core.Enums;

namespace Valtabex.Core.CountersHandler
{
	public class Counters : ICountersContainer
	{
		const int MaximumNumberOfCounters = 40;

		private readonly Counter[] counters;

		public Counters(int numberOfCounters)
		{
			counters = new Counter[numberOfCounters];
			for (int i = 0; i < numberOfCounters; i++)
			{
				counters[i] = new Counter(i);
			}
		}

		public Counters()
		{
			counters = new Counter[MaximumNumberOfCounters];
			for (int i = 0; i < MaximumNumberOfCounters; i++)
			{
				counters[i] = new Counter(i);
			}
		}

		public Counter[] GetAll()
		{
			// Takes a prefix, not a filter: Unavailable counters that lie before the last
			// available one stay in the result.
			return counters.Take(GetNumberOfAvailableCounters()).ToArray();
		}

		public bool AnyToRead()
		{
			// Scans the whole array, not only the GetAll range.
			return counters.Any(RequiresRead);
		}

		public bool AnyToWrite()
		{
			return counters.Any(RequiresWrite);
		}

		public Counter GetCounter(int index)
		{
			return counters[index];
		}

		public int GetNumberOfCountersToUpdate()
		{
			// Each counter holds a single flag, so it is counted at most once.
			return counters.Count(RequiresAnyUpdate);
		}

		public void SetAllToBeRead()
		{
			// Bulk marking uses ReadIfExists rather than Read, and the per-index setter below uses
			// Read.
			foreach (var counter in GetAll())
			{
				counter.SetToBeReadIfExists();
			}
		}

		public void SetAllToBeReset()
		{
			foreach (var counter in GetAll())
			{
				counter.SetToBeResetIfExists();
			}
		}

		public void SetToBeRead(int index)
		{
			counters[index].SetToBeRead();
		}

		public void SetToBeRead(Counter index)
		{
			SetToBeRead(index.Index);
		}

		public void SetToBeWritten(int index, int value)
		{
			counters[index].SetToBeWritten(value);
		}

		public void SetToBeWritten(Counter indexAndValue)
		{
			// The counter must carry a value; Value.Value throws InvalidOperationException when it
			// has none.
			SetToBeWritten(indexAndValue.Index, indexAndValue.Value.Value);
		}

		public void SetToBeReset(int index)
		{
			counters[index].SetToBeReset();
		}

		public void SetToBeReset(Counter index)
		{
			SetToBeReset(index.Index);
		}

		public override string ToString()
		{
			return $"Available counters {GetAll().Length}";
		}

		private bool RequiresAnyUpdate(Counter counter)
		{
			return RequiresWrite(counter) || RequiresRead(counter);
		}

		private bool RequiresWrite(Counter counter)
		{
			// A reset counts as a write, so reset requests show up in AnyToWrite and in the update
			// count.
			return counter.ToBeWritten() || counter.ShouldBeReset();
		}

		private bool RequiresRead(Counter counter)
		{
			return counter.ShouldBeRead();
		}

		private int GetNumberOfAvailableCounters()
		{
			try
			{
                // Last with a predicate throws InvalidOperationException when nothing matches, and
                // the catch turns that into zero. Example: with 40 counters where 25 to 39 are
                // Unavailable, the last match has index 24, so 25 are reported.
                var visitedIndex = System.Linq.Enumerable.Last(this.counters, x => x.Flag != Enums.CounterFlag.Unavailable).Index;
                return visitedIndex + 1;
			}
			catch (System.InvalidOperationException)
			{
				return 0;
			}
		}
	}
}
