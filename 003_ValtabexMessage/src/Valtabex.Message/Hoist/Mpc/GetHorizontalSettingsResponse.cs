namespace Valtabex.Message.Hoist.Mpc
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Enums;
    using HoistParser;

    /// <summary>
    /// GetHorizontalSettingsResponse is received from the MPC.
    /// The Hoist Unit sends the Response back to the MPC after receiving the 'get horizontal transport settings request'.
    /// The following settings may be viewed using this message [2]:
    /// The speed of the horizontal transport feature.
    /// Whether the horizontal transport feature is enabled on the Hoist Unit. I.e., the horizontal transport feature is incorporated with the Hoist Unit and may be operated using the Handset Unit.
    /// How many motors are hooked on the Hoist Unit.
    /// </summary>
    public class GetHorizontalSettingsResponse : Message
    {
        #region Constructors

        /// <summary>
        /// This constructor receives the datafields in the correct types and packs them into a Message class
        /// </summary>
        /// <param name="destinationAddress">The destination address. For a message from the MPC, this is the address of the Hoist Unit it is intended for.</param>
        /// <param name="sourceAddress">The source address. For a message from the MPC, this will always be 0x00.</param>
        /// <param name="SpeedPct">Horizontal transport speed [%]</param>
        /// <param name="Enabled">Is the horizontal transport speed enabled on the Hoist Unit?</param>
        /// <param name="NumberOfMotors">How many motors are attached to the Hoist Unit?</param>
        public GetHorizontalSettingsResponse(
            DestinationAddress destinationAddress, 
            SourceAddress sourceAddress,
            byte SpeedPct, bool Enabled, byte NumberOfMotors)
            : base(destinationAddress, sourceAddress)
        {
            // This is set first, because the creator takes the telegram type.
            this.TelegramType = TelegramType.MpcResponse;

            var _dataCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_HORIZONTAL_SETTINGS, this.TelegramType);

            // SpeedPct is a percentage carried in one byte. It is not limited to 100 here, so any
            // value from 0 to 255 is sent as given.
            _dataCreator.AddByte(SpeedPct);
            this.SpeedPct = SpeedPct;
            // The order is SpeedPct, Enabled, NumberOfMotors, and the receiving constructor reads
            // in that same order. SpeedPct and NumberOfMotors are both single bytes, so swapping
            // them would not fail; it would only exchange their meanings.
            _dataCreator.AddBool(Enabled);
            this.Enabled = Enabled;
            _dataCreator.AddByte(NumberOfMotors);
            // NumberOfMotors is a byte, so it ranges from 0 to 255.
            this.NumberOfMotors = NumberOfMotors;
            this.DataBytes = _dataCreator.DataBytes;
            // This runs after all three fields are in DataBytes.
            this.CreateMessage();
        }

        /// <summary>
        /// This constructors receives the databytes and the addresses from the TCP class. The databytes and addresses are interpreted as datatypes matching the Message Name
        /// </summary>
        /// <param name="destinationAddress">The destination address. For a message from the MPC, this is the address of the Hoist Unit it is intended for.</param>
        /// <param name="sourceAddress">The source address. For a message from the MPC, this will always be 0x00.</param>
        /// <param name="dataBytes">
        /// The databytes as they are received from the TCP and parsed into the ProtocolMessage class. They are interpreted into the following types:
        /// SpeedPct (byte)
        /// Enabled (bool)
        /// NumberOfMotors (byte)
        /// </param>
        public GetHorizontalSettingsResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.MpcResponse;

            this.DataBytes = dataBytes as List<byte>;

            var _dataConsumer = new DataArrayConsumer(this.DataBytes, this.TelegramType);

            this.SpeedPct = _dataConsumer.GetByte(); //Checking not applicable, code must handle forward compatibility

            // Enabled sits between the two byte fields. Dropping or reordering this read shifts
            // NumberOfMotors onto the wrong value.
            this.Enabled = _dataConsumer.GetBool();

            this.NumberOfMotors = _dataConsumer.GetByte(); //Checking not applicable, code must handle forward compatibility
        }

        #endregion Constructors


        #region Properties

        /// <summary>
        /// Horizontal transport speed [%].
        /// </summary>
        public byte SpeedPct { get; }
        
        /// <summary>
        /// Is the horizontal transport speed enabled on the Hoist Unit?.
        /// </summary>
        public bool Enabled { get; }
        
        /// <summary>
        /// How many motors are attached to the Hoist Unit?.
        /// </summary>
        public byte NumberOfMotors { get; }
        #endregion Properties

        #region Methods
        
        /// <summary>
        /// Returns string representation of the message, including the classname and properties.
        /// </summary>
        /// <returns>String.</returns>
        public override string ToString()
        {
            return base.ToString() + ", " + string.Format("SpeedPct: {0}, ", this.SpeedPct) + string.Format("Enabled: {0}, ", this.Enabled) + string.Format("NumberOfMotors: {0}", this.NumberOfMotors);
        }

        #endregion Methods
    }
}
