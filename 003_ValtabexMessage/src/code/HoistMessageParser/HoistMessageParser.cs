/*
 * Turns one framed byte sequence into a typed hoist message by reading the opcode at index 1 and
 * handing off to that opcode's parser class. For several opcodes, the message length decides
 * whether the frame is read as a request or a response. TryParse wraps ParseHoistMessage and turns
 * an unknown opcode into a false result. Other exceptions still reach the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.WiFiProtocol;

namespace Valtabex.Message.WiFiProtocolParser
{
    [Obsolete("This class is deprecated. The feature is no longer supported..")]
    public class HoistMessageParser
    {
        public HoistMessageParser()
        {
        }

        public HoistWifiMessage ParseHoistMessage(IEnumerable<byte> message)
        {
            // A List<byte>, such as the observer's buffer, is used as is. Any other sequence is
            // copied into a new list once, so indexing and Count below are cheap.
            var receivedBytes = message as List<byte> ?? message.ToList();

            // Index 0 is taken to be the frame's first byte and is not checked. A sequence of
            // fewer than two bytes throws here.
            var messageOpCode = (HoistMessageOpCode) receivedBytes[1];

            Trace.TraceInformation("Received message {0}, with OpCode {1}", receivedBytes, messageOpCode);
            switch (messageOpCode)
            {
                case HoistMessageOpCode.WifiOpenCommand:

                    return HoistWifiResponseOpenCommand.ParseMessage(receivedBytes);

                case HoistMessageOpCode.WifiAuthenticationOne:

                    return HoistWifiAuthenticationMessageOne.ParseMessage(receivedBytes);

                case HoistMessageOpCode.WifiAuthenticationTwo:

                    return HoistWifiAuthenticationMessageTwo.ParseMessage(receivedBytes);

                case HoistMessageOpCode.WifiHoistIdentification:
                    // A three-byte frame has no room for a payload, so it is read as the request.
                    // Any other length is read as the response.
                    if (receivedBytes.Count == 3)
                    {
                        return HoistWifiRequestIdentification.ParseMessage();
                    }
                    return HoistWifiResponseIdentification.ParseMessage(receivedBytes);

                case HoistMessageOpCode.WifiClmLogStatus:
                    if (receivedBytes.Count == 3)
                    {
                        return HoistWifiRequestClmLogStatusMessage.ParseMessage();
                    }
                    return HoistWifiResponseClmLogStatusMessage.ParseMessage(receivedBytes);

                case HoistMessageOpCode.WifiNextClmLogItem:
                    if (receivedBytes.Count == 3)
                    {
                        return HoistWifiRequestClmLogMessage.ParseMessage();
                    }
                    return HoistWifiResponseClmLogItemMessage.ParseMessage(receivedBytes);

                case HoistMessageOpCode.WifiServiceDates:
                    // The length sets the direction here: 20 bytes or more is a response, and 19
                    // or fewer is a request.
                    if (receivedBytes.Count > 19)
                    {
                        return HoistWifiResponseServiceDate.ParseMessage(receivedBytes);
                    }
                    return HoistWifiRequestServiceDates.ParseMessage(receivedBytes);

                case HoistMessageOpCode.WifiConnectionOk:

                    return HoistWifiOnlineMessage.ParseMessage(receivedBytes);

                case HoistMessageOpCode.WifiCommunicationIdentification:
                    if (receivedBytes.Count == 3)
                    {
                        return HoistWifiRequestCommunicationIdentificationMessage.ParseMessage();
                    }
                    return HoistWifiResponseCommunicationIdentificationMessage.ParseMessage(receivedBytes);

                case HoistMessageOpCode.WifiRequestClmLog:

                    // Frames longer than 8 bytes are responses. Up to 8 bytes they are index
                    // requests.
                    if (receivedBytes.Count > 8)
                    {
                        return HoistWifiResponseClmLogIndexMessage.ParseMessage(receivedBytes);
                    }
                    return HoistWifiRequestClmLogIndexMessage.ParseMessage(receivedBytes);

                case HoistMessageOpCode.WifiSetClmIterator:

                    return HoistWifiSetClmLogIteratorMessage.ParseMessage(receivedBytes);

                default:

                    // Tells apart a declared opcode that has no case above
                    // (NotImplementedException) from a byte that is not a declared opcode at all
                    // (InvalidEnumArgumentException).
                    foreach (var opCode in Enum.GetValues(typeof(HoistMessageOpCode)))
                    {
                        if ((byte) opCode == (byte) messageOpCode)
                        {
                            throw new NotImplementedException(string.Format("You forgot to implement {0}", opCode));
                        }
                    }
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// Returns false with a null message only when the opcode byte matches no declared value.
        /// NotImplementedException, index errors and any exception from a sub-parser still
        /// propagate.
        /// </summary>
        public bool TryParse(IEnumerable<byte> message, out HoistWifiMessage parsedMessage)
        {
            var receivedBytes = message as List<byte> ?? message.ToList();

            try
            {
                parsedMessage = ParseHoistMessage(receivedBytes);
                return true;
            }
            catch (InvalidEnumArgumentException)
            {
                // ElementAt(01) is index 1, the same opcode byte that ParseHoistMessage switched
                // on.
                Trace.TraceError("Message parsing failed - opCode received is {0}", (HoistMessageOpCode) receivedBytes.ElementAt(01));
                parsedMessage = null;
                return false;
            }
        }
    }
}
