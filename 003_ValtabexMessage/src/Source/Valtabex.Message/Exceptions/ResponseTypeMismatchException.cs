/*
 * Raised when a reply's type differs from the expected one; the message names both types.
 */
using System;

namespace Valtabex.Message.Exceptions
{
    public class ResponseTypeMismatchException : Exception
    {
        public ResponseTypeMismatchException(Type expectedResponse, Type actualResponse)
            : base(string.Format("Expected response of type {0}, received response of type {1}", expectedResponse, actualResponse))
        {
        }
    }
}
