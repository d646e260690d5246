/*
 * Signals that a module's serial number breaks the expected format; address and serial appear only
 * in the message.
 */
using Valtabex.Message.Enums;

namespace Valtabex.Core.Exceptions
{
	public class SerialNumberFormatException : System.Exception
	{
        public SerialNumberFormatException(DestinationAddress address, string serialNumber) :
            base($"Serial number {serialNumber} on module {address} does not follow the expected format")
        {
        }
    }
}
