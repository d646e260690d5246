namespace Valtabex.Message.Hoist.Mpc
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Enums;
    using HoistParser;

    /// <summary>
    /// GetHorizontalStatusMessage is transmitted by the MPC.
    /// It is the request to receive information about horizontal transport status from the Hoist Unit.
    /// The GetHorizontalStatusMessage does not contain data.
    /// The Hoist Unit replies with the GetHorizontalStatusResponse message and provides horizontal transport status.
    /// </summary>
    public class GetHorizontalStatusMessage : RequestMessage
    {
        #region Constructors

        /// <summary>
        /// This constructor receives the datafields in the correct types and packs them into a Message class
        /// </summary>
        /// <param name="destinationAddress">The destination address. For a message from the MPC, this is the address of the Hoist Unit it is intended for.</param>
        public GetHorizontalStatusMessage(
            DestinationAddress destinationAddress)
            : base(destinationAddress)
        {
            // This is set before the creator, because the creator is built from the telegram type.
            this.TelegramType = TelegramType.MpcRequest;

            // There is no data to add. GetHorizontalStatusResponse uses
            // MPC_MESSAGE_GET_HORIZONTAL_STATUS with MpcResponse.
            var _dataCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_HORIZONTAL_STATUS, this.TelegramType);

            this.DataBytes = _dataCreator.DataBytes;
            // This runs after DataBytes is set, so the message reflects the finished payload.
            this.CreateMessage();
        }

        /// <summary>
        /// This constructors receives the databytes and the addresses from the TCP class. The databytes and addresses are interpreted as datatypes matching the Message Name
        /// </summary>
        /// <param name="destinationAddress">The destination address. For a message from the MPC, this is the address of the Hoist Unit it is intended for.</param>
        /// <param name="sourceAddress">The source address. For a message from the MPC, this will always be 0x00.</param>
        /// <param name="dataBytes">
        /// The databytes as they are received from the TCP and parsed into the ProtocolMessage class. They are interpreted into the following types:
        /// None.
        /// </param>
        public GetHorizontalStatusMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            this.TelegramType = TelegramType.MpcRequest;

            // A received request of this type has nothing to decode. The bytes are only stored,
            // and CreateMessage is not called.
            this.DataBytes = dataBytes as List<byte>;
        }

        #endregion Constructors

        #region Properties
        
        /// <summary>
        /// The default number of attempts an MPC application should make when sending messages with this name.
        /// </summary>
        protected override int DefaultAttempts
        {
            get
            {
                // Three attempts at 1000 ms each add up to about 3000 ms, if every attempt waits
                // its full time.
                return 3;
            }
        }

        /// <summary>
        /// The default allowable time in milliseconds for a response to the sent messages with this name.
        /// </summary>
        protected override int DefaultTimeMs
        {
            get
            {
                return 1000;
            }
        }

        /// <summary>
        /// The default name of a Message that this Message gets when it is received as per design.
        /// </summary>
        protected override Type DefaultResponse
        {
            get
            {
                // This must name the response class built on MPC_MESSAGE_GET_HORIZONTAL_STATUS, so
                // that replies pair with this request.
                return typeof(GetHorizontalStatusResponse);
            }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Returns string representation of the message, including the classname and properties.
        /// </summary>
        /// <returns>String.</returns>
        public override string ToString()
        {
            // This returns an empty string instead of null. The request adds no fields of its own.
            return base.ToString() ?? "";
        }
        #endregion Methods
    }
}
