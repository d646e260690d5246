/*
 * Signals that a counter index does not exist on a module.
 */
using System;
using Valtabex.Core.CountersHandler;
using Valtabex.Core.Enums;

namespace Valtabex.Core.Exceptions
{
	public class CounterUnavailableException : System.Exception
	{
		/// <summary>
		/// Only the index is taken from the counter, so a null counter throws before the base
		/// constructor runs.
		/// </summary>
		public CounterUnavailableException(Counter counter, ModuleType module)
			: this(counter.Index, module)
		{
		}

		public CounterUnavailableException(int counterIndex, ModuleType module)
			: base($"Counter {counterIndex} does not exists on module {module}")
		{
			CounterIndex = counterIndex;
			Module = module;
		}

		public int CounterIndex { get; }

		public ModuleType Module { get; }
	}
}
