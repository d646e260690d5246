/*
 * Immutable record of one Wi-Fi event log item holding time, event, Rsi status, signal level and
 * channel. It formats either as a delimited row or as a labelled readable line.
 */
using Valtabex.Message.Enums;
using System;

namespace Valtabex.Core.ModuleHandler.Mpc.WiFi
{
    public class WiFiErrorLogEntry
    {
        public WiFiErrorLogEntry(uint logId, DateTime logDateTime, WirelessEvent wirelessEvent, int rsiStatus, sbyte rssiLevel, byte channel)
        {
            LogId = logId;
            LogDateTime = logDateTime;
            WirelessEvent = wirelessEvent;
            RsiStatus = rsiStatus;
            RssiLevel = rssiLevel;
            Channel = channel;
        }
        public uint LogId { get; }
        public DateTime LogDateTime { get; }
        public WirelessEvent WirelessEvent { get; }
        public int RsiStatus { get; }
        public sbyte RssiLevel { get; }
        public byte Channel { get; }

        /// <summary>One line of the Wi-Fi event log CSV: date, time, log ID, event code, event description, Rsi code, Rssi level, channel.</summary>
        public string ToString(string delimiter)
        {
            // The timestamp is used as stored, with no local conversion. The event appears twice,
            // as its numeric code and as its name. A trailing delimiter closes the row.
            return string.Join(delimiter, LogDateTime.ToString("yyyy-MM-dd"), LogDateTime.ToString("HH:mm:ss"), LogId, (int)WirelessEvent,
                WirelessEvent, RsiStatus, RssiLevel, Channel) + delimiter;
        }

        public override string ToString()
        {
            // Shows the same fields as the row form, but labelled, with date and time in one
            // column.
            return string.Format("Wi-Fi Error log item {0}: {1:yyyy-MM-dd HH:mm:ss}; Event: {2}; Rsi Code: {3}; Rssi Level: {4}; Channel: {5}", LogId, LogDateTime, WirelessEvent, RsiStatus, RssiLevel, Channel);
        }
    }
}
