namespace Valtabex.Message.Hoist.Mpc
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Enums;
    using HoistParser;

    /// <summary>
    /// GetHoistProductInfoResponse is received from the MPC.
    /// The Hoist Unit sends the Response back to the MPC after receiving the 'get hoist unit product information request'.
    /// The product information relates to the serial number and product number of the hoist.
    /// </summary>
    public class GetHoistProductInfoResponse : Message
    {
        #region Constructors

        /// <summary>
        /// This constructor receives the datafields in the correct types and packs them into a Message class
        /// </summary>
        /// <param name="destinationAddress">The destination address. For a message from the MPC, this is the address of the Hoist Unit it is intended for.</param>
        /// <param name="sourceAddress">The source address. For a message from the MPC, this will always be 0x00.</param>
        /// <param name="SerialNumber">Unit Serial Number</param>
        /// <param name="ProductNumber">Unit Product number</param>
        public GetHoistProductInfoResponse(
            DestinationAddress destinationAddress, 
            SourceAddress sourceAddress,
            ulong SerialNumber, uint ProductNumber)
            : base(destinationAddress, sourceAddress)
        {
            // This is set before the creator, which is constructed from it.
            this.TelegramType = TelegramType.MpcResponse;

            var _dataCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_HOIST_PRODUCT_INFO, this.TelegramType);

            // SerialNumber goes first as a 64-bit value, followed by the 32-bit ProductNumber. If
            // each is written at its C# width, the payload is 8 + 4 = 12 bytes.
            _dataCreator.AddUInt64(SerialNumber);
            this.SerialNumber = SerialNumber;
            _dataCreator.AddDoubleWord(ProductNumber);
            // The receiving constructor reads the same two values in the same order.
            this.ProductNumber = ProductNumber;
            this.DataBytes = _dataCreator.DataBytes;
            // This is called once both fields are in DataBytes.
            this.CreateMessage();
        }

        /// <summary>
        /// This constructors receives the databytes and the addresses from the TCP class. The databytes and addresses are interpreted as datatypes matching the Message Name
        /// </summary>
        /// <param name="destinationAddress">The destination address. For a message from the MPC, this is the address of the Hoist Unit it is intended for.</param>
        /// <param name="sourceAddress">The source address. For a message from the MPC, this will always be 0x00.</param>
        /// <param name="dataBytes">
        /// The databytes as they are received from the TCP and parsed into the ProtocolMessage class. They are interpreted into the following types:
        /// SerialNumber (ulong)
        /// ProductNumber (uint)
        /// </param>
        public GetHoistProductInfoResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.MpcResponse;

            this.DataBytes = dataBytes as List<byte>;

            var _dataConsumer = new DataArrayConsumer(this.DataBytes, this.TelegramType);

            // This must stay the first read. Reading ProductNumber first would split the serial
            // number across both fields.
            this.SerialNumber = _dataConsumer.GetUInt64();

            // ProductNumber is read as an unsigned 32-bit value, up to 4294967295.
            this.ProductNumber = _dataConsumer.GetDoubleWord();
        }

        #endregion Constructors


        #region Properties

        /// <summary>
        /// Unit Serial Number.
        /// </summary>
        public ulong SerialNumber { get; }
        
        /// <summary>
        /// Unit Product number.
        /// </summary>
        public uint ProductNumber { get; }
        #endregion Properties

        #region Methods
        
        /// <summary>
        /// Returns string representation of the message, including the classname and properties.
        /// </summary>
        /// <returns>String.</returns>
        public override string ToString()
        {
            return base.ToString() + ", " + string.Format("SerialNumber: {0}, ", this.SerialNumber) + string.Format("ProductNumber: {0}", this.ProductNumber);
        }

        #endregion Methods
    }
}
