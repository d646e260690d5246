/*
 * Exception with only a message, thrown for example when a twin API section has no configured
 * address.
 */
using System;

namespace Valtabex.SettingsManager.TwinApi
{
    public class TwinApiException : Exception
    {
        public TwinApiException(string message) : base(message)
        {
        }
    }
}
