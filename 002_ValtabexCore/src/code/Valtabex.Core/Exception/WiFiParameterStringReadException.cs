/*
 * Signals a failed fetch of a WiFi configuration value and names the message type that requested
 * it.
 */
using System;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Exceptions
{
	public class WiFiParameterStringReadException : System.Exception
	{
		public WiFiParameterStringReadException(MessageType type)
			: base($"Failed to correctly fetch wifi configuration value requested by {type}")
		{
		}
	}
}
