namespace Valtabex.Message.Hoist.Mpc
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Enums;
    using HoistParser;

    /// <summary>
    /// GetHorizontalStatusResponse is received from the MPC.
    /// The Hoist Unit sends the Response back to the MPC after receiving the 'get horizontal transport status request'.
    /// The Hoist Unit holds information about the current state of the horizontal transport operation. 
    /// This message returns said states as described in the section ‘Enumerators’.
    /// </summary>
    public class GetHorizontalStatusResponse : Message
    {
        #region Constructors

        /// <summary>
        /// This constructor receives the datafields in the correct types and packs them into a Message class
        /// </summary>
        /// <param name="destinationAddress">The destination address. For a message from the MPC, this is the address of the Hoist Unit it is intended for.</param>
        /// <param name="sourceAddress">The source address. For a message from the MPC, this will always be 0x00.</param>
        /// <param name="Status">Horizontal transport status</param>
        public GetHorizontalStatusResponse(
            DestinationAddress destinationAddress, 
            SourceAddress sourceAddress,
            HorizontalState Status)
            : base(destinationAddress, sourceAddress)
        {
            // This is set first, because the creator takes it as input.
            this.TelegramType = TelegramType.MpcResponse;

            var _dataCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_HORIZONTAL_STATUS, this.TelegramType);

            // The payload is one byte holding the state. HorizontalState values above 255 cannot
            // be represented on the wire.
            _dataCreator.AddByte((byte)Status);
            this.Status = Status;
            this.DataBytes = _dataCreator.DataBytes;
            // This is called once DataBytes holds the status byte.
            this.CreateMessage();
        }

        /// <summary>
        /// This constructors receives the databytes and the addresses from the TCP class. The databytes and addresses are interpreted as datatypes matching the Message Name
        /// </summary>
        /// <param name="destinationAddress">The destination address. For a message from the MPC, this is the address of the Hoist Unit it is intended for.</param>
        /// <param name="sourceAddress">The source address. For a message from the MPC, this will always be 0x00.</param>
        /// <param name="dataBytes">
        /// The databytes as they are received from the TCP and parsed into the ProtocolMessage class. They are interpreted into the following types:
        /// Status (HorizontalState)
        /// </param>
        public GetHorizontalStatusResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.MpcResponse;

            this.DataBytes = dataBytes as List<byte>;

            var _dataConsumer = new DataArrayConsumer(this.DataBytes, this.TelegramType);

            // This is the only field in the payload. An unknown state survives the cast as its
            // number.
            this.Status = (HorizontalState)_dataConsumer.GetByte(); //Checking not applicable, code must handle forward compatibility
        }

        #endregion Constructors


        #region Properties

        /// <summary>
        /// Horizontal transport status.
        /// </summary>
        public HorizontalState Status { get; }
        #endregion Properties

        #region Methods
        
        /// <summary>
        /// Returns string representation of the message, including the classname and properties.
        /// </summary>
        /// <returns>String.</returns>
        public override string ToString()
        {
            // Status prints as its enum name when known, and as its number otherwise.
            return base.ToString() + ", " + string.Format("Status: {0}", this.Status);
        }

        #endregion Methods
    }
}
