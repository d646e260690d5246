/*
 * Base for the nodes of the identification tree. A subclass does its own probing in
 * RunAndGetTypeOfNext and names the type of the state to run next. RunAndGetNext then resolves
 * that type against the subclass's declared PossibleNextStates. GetMaxDepth walks the declared
 * children recursively, which gives progress estimates and catches cycles.
 */
namespace Valtabex.Core.Identification
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Exceptions.Identification;

	internal abstract class IdentificationState
	{
		/// <summary>
		/// Depth limit used to detect a cycle in the declared tree.
		/// </summary>
		private const int MaxDepthBeforeExcpetion = 100;

		public IdentificationContext Context { get; set; }

		/// <summary>
		/// Successors are matched by exact runtime type, so each type should appear here once.
		/// </summary>
		public abstract IReadOnlyList<IdentificationState> PossibleNextStates { get; }
		protected abstract Type RunAndGetTypeOfNext();

		/// <summary>
		/// Returns null when the subclass returns null, which ends the run. The query is deferred,
		/// so PossibleNextStates is read again by Count and First, and a subclass that builds a new
		/// list per access hands back a fresh instance.
		/// </summary>
		public IdentificationState RunAndGetNext()
		{
			var typeOfNextState = this.RunAndGetTypeOfNext();

			if (typeOfNextState == null)
			{
				return null;
			}

			var nextCanidates =
				this.PossibleNextStates.Where(state => state.GetType() == typeOfNextState);

			// Naming a type that is not a declared successor is a tree error rather than a silent
			// stop.
			if (nextCanidates.Count() == 0)
			{
				throw new IdentificationTreeException(this.GetType().Name+" indicated the next state "+typeOfNextState.Name+" which is not part of it's declared possible next states.");
			}
			else if (nextCanidates.Count() == 1)
			{
				return nextCanidates.First();
			}

			throw new IdentificationTreeException(this.GetType().Name + " indicated the next state " + typeOfNextState.Name + " which matched more than one of it's declared possible next states.");
		}

		/// <summary>
		/// A state with no successors has depth 1, and each level above adds one: a state whose
		/// children are all leaves has depth 2.
		/// </summary>
		public int GetMaxDepth()
			=> this.GetMaxDepth(0);

		private int GetMaxDepth(int currentDepth)
		{
			var depthOfDescendents = currentDepth;

			if (this.PossibleNextStates.Count() > 0)
			{
				depthOfDescendents =
					this.PossibleNextStates.Select(state => state.GetMaxDepth(currentDepth + 1)).Max();
			}
			else
			{
				depthOfDescendents = currentDepth+1;
			}

			// Every branch is checked, so a cycle anywhere throws once the recursion passes 100
			// levels instead of recursing without end.
			if (depthOfDescendents > MaxDepthBeforeExcpetion)
			{
				throw new IdentificationTreeException($"Possible max depth of identification state tree exceeded {MaxDepthBeforeExcpetion} indicating a loop in the tree.");
			}

			return depthOfDescendents;
		}
	}
}
