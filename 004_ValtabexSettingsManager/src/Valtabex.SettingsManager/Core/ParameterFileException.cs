/*
 * Exception that always wraps an inner cause, since its only constructor takes both a message and
 * that exception.
 */
using System;

namespace Valtabex.SettingsManager.Core
{
    public class ParameterFileException : Exception
    {
        public ParameterFileException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
