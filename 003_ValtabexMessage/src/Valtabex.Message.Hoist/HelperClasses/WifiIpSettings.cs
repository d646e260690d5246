/*
 * Carries a Wi-Fi IP configuration: a DHCP flag followed by five 4-byte arrays for address,
 * netmask, gateway and two DNS servers. The payload constructor reads 1 + 5×4 = 21 bytes in field
 * order, and AddClassBytes writes the fields back in that same order. The JSON constructor rejects
 * any array that is not exactly 4 bytes long, so each array holds 4 bytes whichever constructor
 * built the instance.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.HelperClasses
{
    public class WifiIpSettings
    {
        /// <summary>
        /// These are exact lengths, not upper bounds: the reading constructor requests exactly this
        /// many bytes and the JSON constructor rejects any other length.
        /// </summary>
        private const int AddressMaxLength = 4;
        private const int NetmaskMaxLength = 4;
        private const int GatewayMaxLength = 4;
        private const int PreferredDnsMaxLength = 4;
        private const int AlternativeDnsMaxLength = 4;

        public WifiIpSettings(DataArrayConsumer dataArrayConsumer)
        {
            // GetBool treats any nonzero byte as true.
            DhcpEnabled = dataArrayConsumer.GetBool();

            // GetByteArray either returns exactly the requested 4 bytes or throws before consuming
            // any, so this path needs no length check; ToArray turns its list into the byte[] the
            // property exposes.
            Address = dataArrayConsumer.GetByteArray(AddressMaxLength).ToArray();
            Netmask = dataArrayConsumer.GetByteArray(NetmaskMaxLength).ToArray();
            Gateway = dataArrayConsumer.GetByteArray(GatewayMaxLength).ToArray();
            PreferredDns = dataArrayConsumer.GetByteArray(PreferredDnsMaxLength).ToArray();
            AlternativeDns = dataArrayConsumer.GetByteArray(AlternativeDnsMaxLength).ToArray();
        }

        [JsonConstructor]
        public WifiIpSettings(bool DhcpEnabled, byte[] Address, byte[] Netmask, byte[] Gateway, byte[] PreferredDns,
            byte[] AlternativeDns)
        {
            this.DhcpEnabled = DhcpEnabled;

            // The arrays are checked in declaration order, and the first wrong length aborts
            // construction with an ArgumentException naming the field. For example, a 6-byte
            // Address gives "Address has length of 6, the expected length is 4".
            if (Address.Length != AddressMaxLength)
            {
                throw new ArgumentException("Address has length of " + Address.Length + ", the expected length is " +
                                            AddressMaxLength);
            }

            // The caller's array is stored as is, not copied, so later element changes made by the
            // caller show through in this instance; its length cannot change, so the check still
            // holds.
            this.Address = Address;

            if (Netmask.Length != NetmaskMaxLength)
            {
                throw new ArgumentException("Netmask has length of " + Netmask.Length + ", the expected length is " +
                                            NetmaskMaxLength);
            }

            this.Netmask = Netmask;

            if (Gateway.Length != GatewayMaxLength)
            {
                throw new ArgumentException("Gateway has length of " + Gateway.Length + ", the expected length is " +
                                            GatewayMaxLength);
            }

            this.Gateway = Gateway;

            if (PreferredDns.Length != PreferredDnsMaxLength)
            {
                throw new ArgumentException("PreferredDns has length of " + PreferredDns.Length +
                                            ", the expected length is " +
                                            PreferredDnsMaxLength);
            }

            this.PreferredDns = PreferredDns;

            if (AlternativeDns.Length != AlternativeDnsMaxLength)
            {
                throw new ArgumentException("AlternativeDns has length of " + AlternativeDns.Length +
                                            ", the expected length is " +
                                            AlternativeDnsMaxLength);
            }

            this.AlternativeDns = AlternativeDns;
        }

        #region GDC parser methods

        public void AddClassBytes(DataArrayCreator dataArray)
        {
            dataArray.AddBool(DhcpEnabled);

            dataArray.AddByteArray(Address);
            dataArray.AddByteArray(Netmask);
            dataArray.AddByteArray(Gateway);
            dataArray.AddByteArray(PreferredDns);
            dataArray.AddByteArray(AlternativeDns);
        }

        #endregion

        #region Class properties

        public bool DhcpEnabled { get; }

        /// <summary>
        /// The attribute records the fixed length 4 as text metadata; it enforces nothing, the
        /// constructors do.
        /// </summary>
        [Description("4")]
        public byte[] Address { get; }

        [Description("4")]
        public byte[] Netmask { get; }

        [Description("4")]
        public byte[] Gateway { get; }

        [Description("4")]
        public byte[] PreferredDns { get; }

        [Description("4")]
        public byte[] AlternativeDns { get; }

        #endregion

        #region Class helper methods

        public override string ToString()
        {
            // string.Join prints each byte in decimal, so an Address of 192, 168, 1, 10 appears as
            // "Address: 192, 168, 1, 10".
            return base.ToString() + ", " + string.Format("DhcpEnabled: {0}, ", DhcpEnabled) +
                   "Address: " + string.Join(", ", Address) +
                   ", Netmask: " + string.Join(", ", Netmask) + ", Gateway: " + string.Join(", ", Gateway) +
                   ", PreferredDns: " + string.Join(", ", PreferredDns) +
                   ", AlternativeDns: " + string.Join(", ", AlternativeDns);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // The arrays are compared element by element with SequenceEqual, because == on arrays
            // would compare only references; null or a different type gives false.
            var item = obj as WifiIpSettings;

            return item != null && (DhcpEnabled == item.DhcpEnabled &&
                                    Address.SequenceEqual(item.Address) && Netmask.SequenceEqual(item.Netmask) &&
                                    Gateway.SequenceEqual(item.Gateway) &&
                                    PreferredDns.SequenceEqual(item.PreferredDns) &&
                                    AlternativeDns.SequenceEqual(item.AlternativeDns));
        }

        #endregion
    }
}
