using Valtabex.Message.Enums;
using Valtabex.Message.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using Valtabex.Message.WifiModuleParser;

namespace Valtabex.Message.WiFiProtocol
{
    /// <summary>
    /// The authentication two.
    /// </summary>
    [Obsolete("This class is deprecated. The feature is no longer supported..")]
    public class HoistWifiAuthenticationMessageTwo : HoistWifiMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HoistWifiAuthenticationMessageTwo"/> class.
        /// </summary>
        /// <param name="challengeTwo">
        /// The challenge two.
        /// </param>
        public HoistWifiAuthenticationMessageTwo(byte[] challengeTwo)
            : base(HoistMessageOpCode.WifiAuthenticationTwo)
        {
            this.ChallengeTwo = challengeTwo;
        }

        /// <summary>
        /// Gets the challenge Two.
        /// </summary>
        public byte[] ChallengeTwo { get; private set; }

        /// <summary>
        /// The to string.
        /// </summary>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public override string ToString()
        {
            return string.Format("Authentication ChallengeTwo Two: {0}", string.Join(",", this.ChallengeTwo));
        }

        /// <summary>
        /// Parses the message bytes into an WifiOnline object.
        /// </summary>
        /// <param name="messageBytes">
        /// The message bytes.
        /// </param>
        /// <returns>
        /// An AuthenticationMessageOne.
        /// </returns>
        /// <exception cref="WifiModuleException">
        /// If any of the fields are equal to null, empty string or have a length invalid.
        /// </exception>
        internal static HoistWifiMessage ParseMessage(IEnumerable<byte> messageBytes)
        {
            ByteArrayParser byteArrayParser = new ByteArrayParser(messageBytes);

            return new HoistWifiAuthenticationMessageTwo(Encryption.StringToByteArray(byteArrayParser.GetString()));
        }

        /// <summary>
        /// Creates a byte representation from the messageprotocol.
        /// </summary>
        /// <returns>
        /// A byte representation from the messageprotocol.
        /// </returns>
        internal override byte[] CreateMessage()
        {
            return new ByteArrayCreator(this.OpCode).AddString(Encryption.ByteArrayToString(this.ChallengeTwo)).CreateMessage();
        }
    }
}
