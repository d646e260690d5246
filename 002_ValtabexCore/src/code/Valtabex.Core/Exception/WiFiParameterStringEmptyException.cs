/*
 * Internal exception with no message or data, signalling an empty WiFi parameter string.
 */
using System;

namespace Valtabex.Core.Exceptions
{
	class WiFiParameterStringEmptyException : System.Exception
	{
		public WiFiParameterStringEmptyException()
		{
		}
	}
}
