/*
 * Describes a Wi-Fi access point as an MPC response to MPC_MESSAGE_GET_WIFI_AP_INFO: Bssid bytes,
 * an Rssi value, a security mode, a band and a channel. The encoding constructor checks the Bssid
 * length, writes its six bytes one at a time, then writes the remaining values and calls
 * CreateMessage. The decoding constructor reads a fixed six-byte array, then the same fields in
 * the same order.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetWifiApInfoResponse : Message
    {
        /// <summary>
        /// Sets both the length required when encoding and the count read when decoding, so the two
        /// always agree.
        /// </summary>
        private const int BssidMaxLength = 6;
		[Description("6")]
        public byte[] Bssid { get; }
        public sbyte Rssi { get; }
        public WifiSecurityMode SecurityMode { get; }
        public WifiBand Band { get; }
        public byte Channel { get; }
        public GetWifiApInfoResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte[] Bssid, sbyte Rssi, WifiSecurityMode SecurityMode, WifiBand Band, byte Channel) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_WIFI_AP_INFO, TelegramType);
            // Any length other than six throws ArgumentException before CreateMessage runs; a null
            // array throws NullReferenceException at the Length access.
            if (Bssid.Length != BssidMaxLength)
            {
                throw new ArgumentException($"Bssid has length of {Bssid.Length}, the expected length is {BssidMaxLength}");
            }
            foreach(byte i in Bssid)
            {
                dataArrayCreator.AddByte(i);
            }
            
            // Stores the caller's array itself, so later changes to that array show through Bssid.
            this.Bssid = Bssid;
            // Rssi is signed (−128 to 127), so it goes through AddSByte rather than AddByte.
            dataArrayCreator.AddSByte(Rssi);
            this.Rssi = Rssi;
            dataArrayCreator.AddByte((byte)SecurityMode);
            this.SecurityMode = SecurityMode;
            dataArrayCreator.AddByte((byte)Band);
            this.Band = Band;
            dataArrayCreator.AddByte(Channel);
            this.Channel = Channel;
            DataBytes = dataArrayCreator.DataBytes;
			CreateMessage();
        }
        public GetWifiApInfoResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            Bssid = dataArrayConsumer.GetByteArray(BssidMaxLength).ToArray();
            Rssi = dataArrayConsumer.GetSByte();
            SecurityMode = (WifiSecurityMode)dataArrayConsumer.GetByte();
            Band = (WifiBand)dataArrayConsumer.GetByte();
            Channel = dataArrayConsumer.GetByte();
        }
        
        public override string ToString()
        {
            // Bssid bytes print as decimal numbers joined by ", ", for example "Bssid: 0, 17, 34,
            // 51, 68, 85".
            return $"{base.ToString()}" + ", " + $"Bssid: {string.Join(", ", Bssid)}, " + $"Rssi: {Rssi}, " + $"SecurityMode: {SecurityMode}, " + $"Band: {Band}, " + $"Channel: {Channel}";
        }
    }
}
