/*
 * Runs one identification pass by walking a tree of IdentificationState objects from the start
 * state until a state returns no successor, and builds an IdentificationResult from the Product
 * the states have filled in. Each state receives this context before it runs, and reads or
 * replaces Product, Link and the two SystemId values through it. Before each step, listeners on
 * ProductIdentificationHandler get a progress estimate, and they get one last event that carries
 * the result. An exception from any state ends the walk at once and is reported as an
 * UnexpectedError outcome.
 */
namespace Valtabex.Core.Identification
{
	using System;

	using Enums;
    using EventHandlers;
	using Model;

	using Valtabex.Message.Enums;
	using Valtabex.Message.Link;

    internal class IdentificationContext
    {
        /// <summary>
        /// Root of the state tree; each call to RunIdentification starts again from this state.
        /// </summary>
        private readonly IdentificationState startState;

        public Product           Product { get; set; }
        public ILink             Link { get; }
        public IdentificationType IdentificationType { get; }

        /// <summary>
        /// Read by AssociateThirdGenLink, which goes on to CheckSystemIdValues only when this has a
        /// value and the identification is Full.
        /// </summary>
        internal SystemId? ExpectedSystemId { get; set; }
        internal SystemId? MainMotorsafetySystemId { get; set; }
		
		public event ProductIdentificationEventHandler
			ProductIdentificationHandler;

        public IdentificationContext(Link link, IdentificationState startState, IdentificationType identificationType)
        {
            this.Link = link;
            this.startState = startState;
            this.IdentificationType = identificationType;
        }

        /// <summary>
        /// A fresh Unknown Gen3 Product is created on each run, so results from an earlier run
        /// never carry over. States may replace it entirely.
        /// </summary>
        public IdentificationResult RunIdentification()
        {
            this.Product =
                new Product(ProductType.Unknown, LiftGeneration.Gen3);

	        var state       = this.startState;
	        var completedSteps = 0;

	        do
	        {
		        // The total is an estimate: steps done plus the deepest remaining path from the
		        // current state. It is recomputed each step, so it can change as branches are
		        // taken. For example, a start depth of 3 gives 0 of 3, and if the chosen next
		        // state has depth 2 the next event is 1 of 3.
		        var totalSteps = completedSteps + state.GetMaxDepth();

		        this.IndicateProgress(totalSteps, completedSteps);

		        // Must be set before running, because states read Link and Product through
		        // Context.
		        state.Context = this;

		        try
		        {
			        state = state.RunAndGetNext();
		        }
		        catch (Exception ex)
		        {
			        // The failing step is not counted in completedSteps.
			        return this.CompleteIdentification(completedSteps, ex);
		        }

                ++completedSteps;
	        }
	        while (state != null);

	        return this.CompleteIdentification(completedSteps);
        }

        /// <summary>
        /// The outcome checks in order: an error first, then whether any module exists.
        /// FoundValidConfiguration is separate, so a product can be ProductFound with an Unknown
        /// type.
        /// </summary>
        private IdentificationResult CompleteIdentification(int completedSteps, Exception error = null)
        {
	        var foundValidConfiguration = this.Product.Type != ProductType.Unknown;
	        var foundAnyModuleErrors    = this.Product.HasAnyModuleErrors();

	        IdentificationOutcome outcome;
	        if (error != null)
	        {
		        outcome = IdentificationOutcome.UnexpectedError;
	        }
	        else if (this.Product.HasAnyModules())
	        {
		        outcome = IdentificationOutcome.ProductFound;
	        }
	        else
	        {
		        outcome = IdentificationOutcome.NoProductFound;
	        }

	        var result =
		        new IdentificationResult(
			        this.Product,
			        outcome,
			        foundValidConfiguration,
			        foundAnyModuleErrors,
			        error);

	        // Total equals completed here, so listeners see the run as finished and receive the
	        // result.
	        this.IndicateProgress(completedSteps, completedSteps, result);

	        return result;
        }

        private void IndicateProgress(
			int totalSteps, int completedSteps, IdentificationResult result = null)
        {
	        var eventArgs = new ProductIdentificationEventArgs(
		        totalSteps, completedSteps, result);

            this.ProductIdentificationHandler?.Invoke(this, eventArgs);
        }
    }
}
