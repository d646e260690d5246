/*
 * Byte opcodes for Wi-Fi hoist messages plus the framing bytes around them.
 */
namespace Valtabex.Message.Enums
{
    public enum HoistMessageOpCode : byte
    {
        WifiOpenCommand = 0x40,
        /// <summary>
        /// Values continue by one from 0x40, ending at 0x4D for WifiRequestClmLog; inserting a
        /// member shifts every later code.
        /// </summary>
        WifiAuthenticationOne,
        WifiAuthenticationTwo,
        WifiConnectionOk,
        WifiChannelAccepted,
        WifiCancelCommand,
        WifiCloseCommand,
        WifiClmLogStatus,
        WifiSetClmIterator,
        WifiNextClmLogItem,
        WifiServiceDates,
        WifiHoistIdentification,
        WifiCommunicationIdentification,
        WifiRequestClmLog
    }

    /// <summary>
    /// Values match the ASCII STX, ETX and unit-separator control codes.
    /// </summary>
    public enum HoistProtocolConstants : byte
    {
        StartOfMessage = 0x02,
        EndOfMessage = 0x03,
        Delimiter = 0x1F
    }
}
