namespace Valtabex.Core.Model
{
    using System.Net;
    using Valtabex.Core.Enums;

    /// <summary>
    /// Class containing the information of the Hoist DNS IP Address and its used DNS Mode.
    /// </summary>
    public class DnsInfo
        {
        /// <summary>
        /// Constructor for DNS
        /// </summary>
        /// <param name="IPAddress1">Preferred IPAddress</param>
        /// <param name="IPAddress2">Alternative IPAddress</param>
        /// <param name="DnsMode">Mode being used</param>
        public DnsInfo(IPAddress IPAddress1, IPAddress IPAddress2, DnsMode DnsMode)
        {
            this.IPAddress1 = IPAddress1;
            this.IPAddress2 = IPAddress2;
            this.DnsMode = DnsMode;
        }


        /// <summary>
        /// Gets the preferred IPAdress
        /// </summary>
        public IPAddress IPAddress1 { get; }


        /// <summary>
        /// Gets the Alternative IPAddress
        /// </summary>
        public IPAddress IPAddress2 { get; }

        /// <summary>
        /// Gets the used DnsMode
        /// </summary>
        public DnsMode DnsMode { get; }


        /// <summary>
        /// Retrieves the DNS Info of the Hoist in a string format
        /// </summary>
        /// <returns>DNS Info as a string</returns>
        public override string ToString()
        {
            return $"DNS found network info; IsRead: " +
                   $"IPAddress1: {IPAddress1}; " +
                   $"IPAddress2: {IPAddress2}; " +
                   $"DnsMode: {DnsMode};";
        }
    }

}
