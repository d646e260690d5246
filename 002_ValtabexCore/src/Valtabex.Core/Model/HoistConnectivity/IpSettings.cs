namespace Valtabex.Core.Model
{
    using System.Net;

    /// <summary>
    /// DTO containing IP, Subnet, Gateway, Preferred & Alternative DNS
    /// </summary>
    public struct IpSettings
    {
        /// <summary>
        /// Enables or Disable DHCP
        /// </summary>
        public bool? Dhcp;

        /// <summary>
        /// Set the IP Address
        /// </summary>
        public IPAddress Address;

        /// <summary>
        /// Set the Subnet
        /// </summary>
        public IPAddress Netmask;

        /// <summary>
        /// Set the Gateway
        /// </summary>
        public IPAddress Gateway;

        /// <summary>
        /// Set the Preferred DNS
        /// </summary>
        public IPAddress PreferredDns;

        /// <summary>
        /// Set the Alternative DNS
        /// </summary>
        public IPAddress AlternativeDns;


        /// <summary>
        /// Initializes a new instance of the <see cref="IpSettings"/> struct.
        /// </summary>
        /// <param name="dhcp">Enables or Disable DHCP</param>
        /// <param name="address">Set the IP Address</param>
        /// <param name="netmask">Set the Subnet</param>
        /// <param name="gateway">Set the Gateway</param>
        /// <param name="preferredDns">Set the Preferred DNS</param>
        /// <param name="alternativeDns">Set the Alternative DNS</param>
        public IpSettings(bool? dhcp = null,
            IPAddress address = null, IPAddress netmask = null, IPAddress gateway = null,
            IPAddress preferredDns = null, IPAddress alternativeDns = null)
        {
            this.Dhcp = dhcp;
            this.Address = address;
            this.Netmask = netmask;
            this.Gateway = gateway;
            this.PreferredDns = preferredDns;
            this.AlternativeDns = alternativeDns;
        }
    }
}
