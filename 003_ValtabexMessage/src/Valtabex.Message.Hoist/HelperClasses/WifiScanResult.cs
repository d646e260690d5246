/*
 * Holds one Wi-Fi scan entry: a 6-byte BSSID and a signed signal-strength byte. It is read from a
 * payload (7 bytes, Bssid first) or built from JSON, and AddClassBytes writes it back in the same
 * order.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.HelperClasses
{
    public class WifiScanResult
    {
        private const int BssidMaxLength = 6;

        public WifiScanResult(DataArrayConsumer dataArrayConsumer)
        {
            Bssid = dataArrayConsumer.GetByteArray(BssidMaxLength).ToArray();
            // The byte is read as signed, so values above 127 come out negative; for example, 196
            // becomes -60.
            Rssi = dataArrayConsumer.GetSByte();
        }

        [JsonConstructor]
        public WifiScanResult(byte[] Bssid, sbyte Rssi)
        {
            // Only the JSON path needs this check, because the payload path yields exactly 6 bytes
            // or throws in GetByteArray.
            if (Bssid.Length != BssidMaxLength)
            {
                throw new ArgumentException("Bssid has length of " + Bssid.Length + ", the expected length is " +
                                            BssidMaxLength);
            }

            this.Bssid = Bssid;
            this.Rssi = Rssi;
        }

        #region GDC parser methods

        public void AddClassBytes(DataArrayCreator dataArray)
        {
            dataArray.AddByteArray(Bssid);
            dataArray.AddSByte(Rssi);
        }

        #endregion

        #region Class properties

        [Description("6")]
        public byte[] Bssid { get; }

        public sbyte Rssi { get; }

        #endregion

        #region Class helper methods

        public override string ToString()
        {
            return base.ToString() + ", Bssid: " + string.Join(", ", Bssid) + ", " + string.Format("Rssi: {0}", Rssi);
        }

        #endregion
    }
}
