namespace Valtabex.Message.Hoist.Mpc
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    using Enums;
    using HoistParser;

    /// <summary>
    /// GetChargerStatusResponse is received from the MPC.
    /// The Hoist Unit sends the Response back to the MPC after receiving the 'get charger status request'.
    /// The charging status is transmitted as a bit field with a byte per battery (2) as defined in the section ‘Enumerators’. The state of the battery indicates whether it is charging or whether it (or its circuitry) has an error.
    /// </summary>
    public class GetChargerStatusResponse : Message
    {
        #region Constructors

        /// <summary>
        /// This constructor receives the datafields in the correct types and packs them into a Message class.
        /// </summary>
        /// <param name="destinationAddress">The destination address. For a message from the MPC, this is the address of the Hoist Unit it is intended for.</param>
        /// <param name="sourceAddress">The source address. For a message from the MPC, this will always be 0x00.</param>
        /// <param name="Mode">
        /// Provide an array of type ChargeMode with a length of 2.        
        /// </param>
        public GetChargerStatusResponse(
            DestinationAddress destinationAddress, 
            SourceAddress sourceAddress,
            ChargeMode[] Mode)
            : base(destinationAddress, sourceAddress)
        {
            // This is set before the creator, which is constructed from this telegram type.
            this.TelegramType = TelegramType.MpcResponse;

            // The payload is exactly two bytes, one charge mode per battery, in the same battery
            // order as BatteryState in the battery status message.
            var _dataCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_CHARGER_STATUS, this.TelegramType);

            // The length must be exactly two. A shorter or longer array throws before any byte is
            // added.
            if (Mode.Length != GetChargerStatusResponse.ModeMaxLength) throw new ArgumentException("Mode has length of " + Mode.Length.ToString() + ", the expected length is " + 2.ToString());
            foreach (ChargeMode value in Mode)
                {
                    // Each ChargeMode goes out as a single byte, so only values 0 to 255 reach the
                    // wire.
                    _dataCreator.AddByte((byte)value);
                }
            // The caller's array is stored by reference. Later edits show up in Mode, but not in
            // DataBytes.
            this.Mode = Mode;
            
            this.DataBytes = _dataCreator.DataBytes;
            this.CreateMessage();
        }

        /// <summary>
        /// This constructors receives the databytes and the addresses from the TCP class. The databytes and addresses are interpreted as datatypes matching the Message Name.
        /// </summary>
        /// <param name="destinationAddress">The destination address. For a message from the MPC, this is the address of the Hoist Unit it is intended for.</param>
        /// <param name="sourceAddress">The source address. For a message from the MPC, this will always be 0x00.</param>
        /// <param name="dataBytes">
        /// The databytes as they are received from the TCP and parsed into the ProtocolMessage class. They are interpreted into the following types:
        /// Mode (ChargeMode[]) with a length of 2.
        /// </param>
        public GetChargerStatusResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.MpcResponse;

            this.DataBytes = dataBytes as List<byte>;

            var _dataConsumer = new DataArrayConsumer(this.DataBytes, this.TelegramType);

            // The cast to ChargeMode accepts any byte without checking. An unknown mode is kept as
            // its number and prints as that number.
            this.Mode = _dataConsumer.GetByteArray(GetChargerStatusResponse.ModeMaxLength).ToArray().Select(i => (ChargeMode)i).ToArray();
        }

        #endregion Constructors

        #region Constants

        /// <summary>
        /// This is the number of batteries, shared by encoding and decoding.
        /// </summary>
        private const int ModeMaxLength = 2;

        #endregion Constants


        #region Properties

        /// <summary>
        /// The charge mode of each battery.
        /// </summary>
        [Description("2")]
        public ChargeMode[] Mode { get; }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Returns string representation of the message, including the classname and properties.
        /// </summary>
        /// <returns>String.</returns>
        public override string ToString()
        {
            return base.ToString() + ", " + "Mode: " + string.Join(", ", this.Mode);
        }
        #endregion Methods
    }
}
