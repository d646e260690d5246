/*
 * Immutable record of one identification run, built by IdentificationContext when the state walk
 * ends normally or through an exception.
 */
using System;
using Valtabex.Core.Enums;
using Valtabex.Core.Model;

namespace Valtabex.Core.Identification
{
    public class IdentificationResult
    {
        public Product Product { get; }

        /// <summary>
        /// UnexpectedError whenever EncounteredError is set; otherwise it depends only on whether
        /// any module was added.
        /// </summary>
        public IdentificationOutcome Outcome { get; }

        /// <summary>
        /// True when the product type was resolved to something other than Unknown.
        /// </summary>
        public bool FoundValidConfiguration { get; }

        public bool FoundAnyModuleErrors { get; }

        public Exception EncounteredError { get; }

        public IdentificationResult(
			Product product,
			IdentificationOutcome outcome,
			bool foundValidConfiguration,
			bool foundAnyModuleErrors,
			Exception encounteredError = null)
        {
            this.Product = product;
	        this.Outcome = outcome;
	        this.FoundValidConfiguration = foundValidConfiguration;
	        this.FoundAnyModuleErrors    = foundAnyModuleErrors;
	        this.EncounteredError        = encounteredError;
        }
    }
}
