/*
 * Event data for the progress of a product update. It holds the total and completed update counts,
 * the last property handled, its outcome and any error.
 */
using System;
using Valtabex.Core.Enums;

namespace Valtabex.Core.EventHandlers
{
	public class ProductUpdateEventArgs : EventArgs
	{
		public ProductUpdateEventArgs(double numberOfUpdates, double numberOfCompletedUpdates,
			PropertyType lastUpdatedProperty, ProductUpdateStatus lastUpdateResult, System.Exception lastError)
		{
			NumberOfUpdates = numberOfUpdates;
			NumberOfCompletedUpdates = numberOfCompletedUpdates;
			LastUpdatedProperty = lastUpdatedProperty;
			LastUpdateResult = lastUpdateResult;
			LastError = lastError;
		}

		public double NumberOfUpdates { get; }

		public double NumberOfCompletedUpdates { get; }

		public PropertyType LastUpdatedProperty { get; }

		public ProductUpdateStatus LastUpdateResult { get; }

		public System.Exception LastError { get; }

		public override string ToString()
		{
			// Percentage is completed over total times 100 with two decimals, e.g. 3 of 8 gives
			// 37.50%. A null LastError leaves the last part empty, and zero updates gives NaN or
			// infinity rather than an exception.
			return
				$"ProductUpdateEvent. {LastUpdatedProperty}; {LastUpdateResult}; {NumberOfCompletedUpdates / NumberOfUpdates * 100:F2}%; {LastError?.Message}";
		}
	}
}
