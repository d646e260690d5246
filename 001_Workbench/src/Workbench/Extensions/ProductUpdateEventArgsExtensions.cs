/*
 * Turns a product update event's completed and total update counts into a percentage, rounded with
 * Math.Round.
 */
using Valtabex.Core.EventHandlers;
using System;

namespace Workbench.Extensions
{
    public static class ProductUpdateEventArgsExtensions
    {
        public static double GetProgress(this ProductUpdateEventArgs updateEvent)
        {
            return Math.Round((updateEvent.NumberOfCompletedUpdates / updateEvent.NumberOfUpdates) * 100);
        }
    }
}
