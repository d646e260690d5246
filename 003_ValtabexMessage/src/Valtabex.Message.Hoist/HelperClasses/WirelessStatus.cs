/*
 * Holds a wireless status report: an event code byte, a signed 32-bit status, a signed signal
 * level and a channel byte, 7 bytes read from a payload in that order. It can also be rebuilt from
 * JSON through the attributed constructor. AddClassBytes writes the fields in the identical order
 * the reading constructor uses, so the two must change together.
 */
using System.Runtime.CompilerServices;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.HelperClasses
{
    public class WirelessStatus
    {
        public WirelessStatus(DataArrayConsumer dataArrayConsumer)
        {
            // The byte is cast to WirelessEvent without checking it against the enum's members.
            WirelessEvent = (WirelessEvent) dataArrayConsumer.GetByte();
            RsiStatus = dataArrayConsumer.GetSignedDoubleWord();
            // RssiLevel is signed, so a raw byte of 176 reads as -80.
            RssiLevel = dataArrayConsumer.GetSByte();
            Channel = dataArrayConsumer.GetByte();
        }

        [JsonConstructor]
        public WirelessStatus(WirelessEvent WirelessEvent, int RsiStatus, sbyte RssiLevel, byte Channel)
        {
            this.WirelessEvent = WirelessEvent;
            this.RsiStatus = RsiStatus;
            this.RssiLevel = RssiLevel;
            this.Channel = Channel;
        }

        #region GDC parser methods

        public void AddClassBytes(DataArrayCreator dataArray)
        {
            dataArray.AddByte((byte) WirelessEvent);
            dataArray.AddSignedDoubleWord(RsiStatus);
            dataArray.AddSByte(RssiLevel);
            dataArray.AddByte(Channel);
        }

        #endregion

        #region Class properties

        public WirelessEvent WirelessEvent { get; }
        public int RsiStatus { get; }
        public sbyte RssiLevel { get; }
        public byte Channel { get; }

        #endregion

        #region Class helper methods

        public override string ToString()
        {
            return base.ToString() + ", " + string.Format("WirelessEvent: {0}, ", WirelessEvent) +
                   string.Format("RsiStatus: {0}, ", RsiStatus) +
                   string.Format("RssiLevel: {0}, ", RssiLevel) + string.Format("Channel: {0}", Channel);
        }

        #endregion
    }
}
