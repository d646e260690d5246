namespace Valtabex.Message.Hoist.Mpc
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Enums;
    using HoistParser;

    /// <summary>
    /// GetClmSettingsResponse is received from the MPC.
    /// The Hoist Unit sends the Response back to the MPC after receiving the 'get CLM system settings request'.
    /// In the first bit of the first byte holds information about whether the CLM system is enabled. This bit can be set in the MPC if it has been defined as a CLM supervisor.
    /// In the second part of the first byte, the value for CLM expiration date in Unix Time is stored [3]. 
    /// The basic operation of the CLM system has been described in the section ‘CLM System’. 
    /// Briefly, when the CLM system is enabled, the unit enables shutdown based on an expiration date. 
    /// This prevents the operator from pulling out the CLM system and use the unit longer hence bypassing CLM control. 
    /// The CLM system date expiration stores Unix Time, having the range of 0 through 4294967295.
    /// </summary>
    public class GetClmSettingsResponse : Message
    {
        #region Constructors

        /// <summary>
        /// This constructor receives the datafields in the correct types and packs them into a Message class
        /// </summary>
        /// <param name="destinationAddress">The destination address. For a message from the MPC, this is the address of the Hoist Unit it is intended for.</param>
        /// <param name="sourceAddress">The source address. For a message from the MPC, this will always be 0x00.</param>
        /// <param name="Enabled">Enable CLM system</param>
        /// <param name="ExpirationDate">Expiration date, CLM system (UNIX time [32 bit])</param>
        public GetClmSettingsResponse(
            DestinationAddress destinationAddress, 
            SourceAddress sourceAddress,
            bool Enabled, uint ExpirationDate)
            : base(destinationAddress, sourceAddress)
        {
            // This is set first, because the creator below takes the telegram type.
            this.TelegramType = TelegramType.MpcResponse;

            var _dataCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_CLM_SETTINGS, this.TelegramType);

            // Enabled is written first and ExpirationDate second. The receiving constructor reads
            // them in that same order.
            _dataCreator.AddBool(Enabled);
            this.Enabled = Enabled;
            // ExpirationDate counts seconds in Unix time, so adding 86400 moves it by one day. The
            // uint limit of 4294967295 bounds the furthest moment that can be stored.
            _dataCreator.AddDoubleWord(ExpirationDate);
            this.ExpirationDate = ExpirationDate;
            this.DataBytes = _dataCreator.DataBytes;
            // This is built after both fields are in DataBytes.
            this.CreateMessage();
        }

        /// <summary>
        /// This constructors receives the databytes and the addresses from the TCP class. The databytes and addresses are interpreted as datatypes matching the Message Name
        /// </summary>
        /// <param name="destinationAddress">The destination address. For a message from the MPC, this is the address of the Hoist Unit it is intended for.</param>
        /// <param name="sourceAddress">The source address. For a message from the MPC, this will always be 0x00.</param>
        /// <param name="dataBytes">
        /// The databytes as they are received from the TCP and parsed into the ProtocolMessage class. They are interpreted into the following types:
        /// Enabled (bool)
        /// ExpirationDate (uint)
        /// </param>
        public GetClmSettingsResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.MpcResponse;

            this.DataBytes = dataBytes as List<byte>;

            var _dataConsumer = new DataArrayConsumer(this.DataBytes, this.TelegramType);

            // The order is Enabled, then ExpirationDate, matching the sending constructor.
            // Swapping the reads would take part of the date as the flag.
            this.Enabled = _dataConsumer.GetBool();

            this.ExpirationDate = _dataConsumer.GetDoubleWord();
        }

        #endregion Constructors


        #region Properties

        /// <summary>
        /// Enable CLM system.
        /// </summary>
        public bool Enabled { get; }
        
        /// <summary>
        /// Expiration date, CLM system (UNIX time [32 bit]).
        /// </summary>
        public uint ExpirationDate { get; }
        #endregion Properties

        #region Methods
        
        /// <summary>
        /// Returns string representation of the message, including the classname and properties.
        /// </summary>
        /// <returns>String.</returns>
        public override string ToString()
        {
            // ExpirationDate prints as the raw count of seconds, not as a calendar date.
            return base.ToString() + ", " + string.Format("Enabled: {0}, ", this.Enabled) + string.Format("ExpirationDate: {0}", this.ExpirationDate);
        }

        #endregion Methods
    }
}
