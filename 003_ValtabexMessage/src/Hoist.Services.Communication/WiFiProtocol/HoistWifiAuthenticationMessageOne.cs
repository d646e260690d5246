using Valtabex.Message.Enums;
using Valtabex.Message.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using Valtabex.Message.WifiModuleParser;

namespace Valtabex.Message.WiFiProtocol
{
    /// <summary>
    /// The authentication one.
    /// </summary>
    [Obsolete("This class is deprecated. The feature is no longer supported..")]
    public class HoistWifiAuthenticationMessageOne : HoistWifiMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HoistWifiAuthenticationMessageOne"/> class.
        /// </summary>
        /// <param name="challengeOne">
        /// The challenge One.
        /// </param>
        /// <param name="challengeTwo">
        /// The challenge two.
        /// </param>
        public HoistWifiAuthenticationMessageOne(byte[] challengeOne, byte[] challengeTwo)
            : base(HoistMessageOpCode.WifiAuthenticationOne)
        {
            this.ChallengeOne = challengeOne;
            this.ChallengeTwo = challengeTwo;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HoistWifiAuthenticationMessageOne"/> class.
        /// </summary>
        /// <param name="challengeOne">
        /// The challenge one.
        /// </param>
        public HoistWifiAuthenticationMessageOne(byte[] challengeOne)
            : base(HoistMessageOpCode.WifiAuthenticationOne)
        {
            this.ChallengeOne = challengeOne;
        }

        /// <summary>
        /// Gets the challenge One.
        /// </summary>
        public byte[] ChallengeOne { get; private set; }

        /// <summary>
        /// Gets the challenge Two.
        /// </summary>
        public byte[] ChallengeTwo { get; private set; }

        /// <summary>
        /// Gets message content as string.
        /// </summary>
        /// <returns>
        /// Message content as string.
        /// </returns>
        public override string ToString()
        {
            return string.Format("ChallengeOne: {0}, ChallengeTwo: {1}", this.ChallengeOne, this.ChallengeTwo);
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

            byte[] challengeOneByteArray = Encryption.StringToByteArray(byteArrayParser.GetString());

            byte[] challengeTwoByteArray;

            try
            {
                challengeTwoByteArray = Encryption.StringToByteArray(byteArrayParser.GetString());
            }
            catch (ArgumentOutOfRangeException)
            {
                return new HoistWifiAuthenticationMessageOne(challengeOneByteArray);
            }

            return new HoistWifiAuthenticationMessageOne(challengeOneByteArray, challengeTwoByteArray);
        }

        /// <summary>
        /// Creates a byte representation from the messageprotocol.
        /// </summary>
        /// <returns>
        /// A byte representation from the messageprotocol.
        /// </returns>
        internal override byte[] CreateMessage()
        {
            if (this.ChallengeTwo == null)
            {
                return new ByteArrayCreator(this.OpCode).AddString(Encryption.ByteArrayToString(this.ChallengeOne)).CreateMessage();
            }

            return new ByteArrayCreator(this.OpCode).AddString(Encryption.ByteArrayToString(this.ChallengeOne)).AddString(Encryption.ByteArrayToString(this.ChallengeTwo)).CreateMessage();
        }
    }
}
