/*
 * Reports one synchronization step, its result and, if one was given, the exception it raised.
 */
using System;
using Workbench.Helpers;

namespace Workbench.Events
{
    public class OnlineSynchronizationEventArgs : EventArgs
    {
        public OnlineSynchronizationEventArgs(SynchronizationStep lastStep, ProgressIndication lastStepResult, Exception lastError = null)
        {
            LastStep = lastStep;
            LastStepResult = lastStepResult;
            LastError = lastError;
        }

        public SynchronizationStep LastStep { get; }
        public ProgressIndication LastStepResult { get; }
        public Exception LastError { get; }

        /// <summary>
        /// Produces "&lt;step&gt;: &lt;result&gt;", followed by " (&lt;message&gt;)" only when
        /// LastError is set. Without an error there is no trailing space or parentheses.
        /// </summary>
        public override string ToString()
        {
            return LastError == null
                ? $"{LastStep}: {LastStepResult}"
                : $"{LastStep}: {LastStepResult} ({LastError.Message})";
        }
    }
}
