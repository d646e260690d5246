namespace Valtabex.Message.Hoist.Mpc
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Enums;
    using HoistParser;

    /// <summary>
    /// GetHoistSettingsResponse is received from the MPC.
    /// The Hoist Unit sends the Response back to the MPC after receiving the 'get hoist unit settings request'.
    /// The settings relate to the S.W.L and the Product type as defined in the section ‘Enumerators’.
    /// </summary>
    public class GetHoistSettingsResponse : Message
    {
        #region Constructors

        /// <summary>
        /// This constructor receives the datafields in the correct types and packs them into a Message class.
        /// </summary>
        /// <param name="destinationAddress">The destination address. For a message from the MPC, this is the address of the Hoist Unit it is intended for.</param>
        /// <param name="sourceAddress">The source address. For a message from the MPC, this will always be 0x00.</param>
        /// <param name="SwlKg">S.W.L. [kg]</param>
        /// <param name="DualMotor">Hoist has two motors measuring each side of the harness</param>
        /// <param name="Type">Hoist Product Type</param>
        /// <param name="StandbyTimeS">Standby time in seconds [s]</param>
        /// <param name="Twin">Is MPC a twin-unit MPC?</param>
        public GetHoistSettingsResponse(
            DestinationAddress destinationAddress, 
            SourceAddress sourceAddress,
            ushort SwlKg, bool DualMotor, ProductType Type, ushort StandbyTimeS, bool Twin)
            : base(destinationAddress, sourceAddress)
        {
            // This is set first, because the creator below is built from the telegram type.
            this.TelegramType = TelegramType.MpcResponse;

            var _dataCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_HOIST_SETTINGS, this.TelegramType);

            // The wire order is SwlKg, DualMotor, Type, StandbyTimeS, Twin. The receiving
            // constructor reads in exactly this order. Two of these fields are words and two are
            // bools, so reordering may not fail loudly.
            _dataCreator.AddWord(SwlKg);
            // SwlKg is a ushort in kilograms, so the largest load it can express is 65535 kg.
            this.SwlKg = SwlKg;
            _dataCreator.AddBool(DualMotor);
            this.DualMotor = DualMotor;
            // ProductType is sent as a single byte, so only values 0 to 255 can be represented on
            // the wire.
            _dataCreator.AddByte((byte)Type);
            this.Type = Type;
            // StandbyTimeS is in seconds. The ushort limit of 65535 s is about 18 hours 12
            // minutes, and 300 means five minutes.
            _dataCreator.AddWord(StandbyTimeS);
            this.StandbyTimeS = StandbyTimeS;
            _dataCreator.AddBool(Twin);
            this.Twin = Twin;
            this.DataBytes = _dataCreator.DataBytes;
            // This runs after all five fields are in DataBytes.
            this.CreateMessage();
        }

        /// <summary>
        /// This constructors receives the databytes and the addresses from the TCP class. The databytes and addresses are interpreted as datatypes matching the Message Name
        /// </summary>
        /// <param name="destinationAddress">The destination address. For a message from the MPC, this is the address of the Hoist Unit it is intended for.</param>
        /// <param name="sourceAddress">The source address. For a message from the MPC, this will always be 0x00.</param>
        /// <param name="dataBytes">
        /// The databytes as they are received from the TCP and parsed into the ProtocolMessage class. They are interpreted into the following types:
        /// SwlKg (ushort)
        /// DualMotor (bool)
        /// Type (ProductType)
        /// StandbyTimeS (ushort)
        /// Twin (bool)
        /// </param>
        public GetHoistSettingsResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.MpcResponse;

            this.DataBytes = dataBytes as List<byte>;

            var _dataConsumer = new DataArrayConsumer(this.DataBytes, this.TelegramType);

            // These reads follow the same five-field order as the sending constructor. Each read
            // takes the next value from the payload.
            this.SwlKg = _dataConsumer.GetWord();

            this.DualMotor = _dataConsumer.GetBool();

            
            this.Type = (ProductType)_dataConsumer.GetByte(); //Checking not applicable, code must handle forward compatibility


            // This is read as a full word even though it follows single-byte fields. The sending
            // side writes it with AddWord, so the widths must agree.
            this.StandbyTimeS = _dataConsumer.GetWord();

            this.Twin = _dataConsumer.GetBool();
        }

        #endregion Constructors


        #region Properties

        /// <summary>
        /// S.W.L. [kg].
        /// </summary>
        public ushort SwlKg { get; }
        
        /// <summary>
        /// Hoist has two motors measuring each side of the harness.
        /// </summary>
        public bool DualMotor { get; }
        
        /// <summary>
        /// Hoist Product Type.
        /// </summary>
        public ProductType Type { get; }
        
        /// <summary>
        /// Standby time in seconds [s].
        /// </summary>
        public ushort StandbyTimeS { get; }
        
        /// <summary>
        /// Is MPC a twin-unit MPC?.
        /// </summary>
        public bool Twin { get; }
        #endregion Properties

        #region Methods
        
        /// <summary>
        /// Returns string representation of the message, including the classname and properties.
        /// </summary>
        /// <returns>String.</returns>
        public override string ToString()
        {
            // Type prints as its enum name when known, and as its number otherwise.
            return base.ToString() + ", " + string.Format("SwlKg: {0}, ", this.SwlKg) + string.Format("DualMotor: {0}, ", this.DualMotor) + string.Format("Type: {0}, ", this.Type) + string.Format("StandbyTimeS: {0}, ", this.StandbyTimeS) + string.Format("Twin: {0}", this.Twin);
        }

        #endregion Methods
    }
}
