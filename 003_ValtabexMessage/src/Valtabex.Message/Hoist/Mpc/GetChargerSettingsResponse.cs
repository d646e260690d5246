namespace Valtabex.Message.Hoist.Mpc
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Enums;
    using HoistParser;

    /// <summary>
    /// GetChargerSettingsResponse is received from the MPC.
    /// The Hoist Unit sends the Response back to the MPC after receiving the 'get charger settings request'.
    /// 
    /// In the first bit in the field are two bits that indicate whether warnings are to be shown when the battery charger is unplugged and the unit is not charging and in lunge [3]. 
    /// These warnings may be suppressed if the unit is to always stand connected to the battery charger.
    /// In the second bit, the MPC is instructed whether to play a sound from the buzzer when the unit is unplugged. This has the same purpose as the above mentioned.
    /// 
    /// In the third bit it is defined, whether the Hoist Unit has a set free hanging mode, when it is plugged in to the charger [3]. 
    /// I.e., this defines whether the Hoist Unit may be operated while charging. If the bit is 1, the free hanging mode is not active, and the unit may not be operated while charging, if the bit is 0 the unit is capable of operating while charging.
    /// During free hanging when charging is not permitted, status information that relates to charging will only be readily available after the LEDs on the Handset Unit extinguish. This is an indication of a sleep state.
    /// </summary>
    public class GetChargerSettingsResponse : Message
    {
        #region Constructors

        /// <summary>
        /// This constructor receives the datafields in the correct types and packs them into a Message class
        /// </summary>
        /// <param name="destinationAddress">The destination address. For a message from the MPC, this is the address of the Hoist Unit it is intended for.</param>
        /// <param name="sourceAddress">The source address. For a message from the MPC, this will always be 0x00.</param>
        /// <param name="SuppressWarningChargerOff">Suppress warning if charger is turned off</param>
        /// <param name="SuppressWarningChargerOn">Suppress warning if charger is turned on</param>
        /// <param name="SuppressWarningChargerOffBuzzer">Suppress playing a warning buzzer when charger is turned off</param>
        /// <param name="StandbyOnChargerOn">Standby on if charger is turned on</param>
        public GetChargerSettingsResponse(
            DestinationAddress destinationAddress, 
            SourceAddress sourceAddress,
            bool SuppressWarningChargerOff, bool SuppressWarningChargerOn, bool SuppressWarningChargerOffBuzzer, bool StandbyOnChargerOn)
            : base(destinationAddress, sourceAddress)
        {
            // This is set before the creator is built, because the creator is built from the
            // telegram type.
            this.TelegramType = TelegramType.MpcResponse;

            // The request uses the same MessageType constant; MpcResponse is what marks this one
            // as the reply.
            var _dataCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_CHARGER_SETTINGS, this.TelegramType);

            // These four AddBool calls fix the wire order. The receiving constructor reads them
            // back with GetBool in the same sequence. Reordering either side silently swaps the
            // meaning of the flags, because all four have the same type and nothing in the payload
            // names them.
            _dataCreator.AddBool(SuppressWarningChargerOff);
            this.SuppressWarningChargerOff = SuppressWarningChargerOff;
            _dataCreator.AddBool(SuppressWarningChargerOn);
            this.SuppressWarningChargerOn = SuppressWarningChargerOn;
            _dataCreator.AddBool(SuppressWarningChargerOffBuzzer);
            this.SuppressWarningChargerOffBuzzer = SuppressWarningChargerOffBuzzer;
            // StandbyOnChargerOn is the last field. A field appended after it on both sides leaves
            // the position of the earlier four unchanged.
            _dataCreator.AddBool(StandbyOnChargerOn);
            this.StandbyOnChargerOn = StandbyOnChargerOn;
            // DataBytes is assigned only after all four fields are added, and CreateMessage
            // follows so that it sees the complete payload.
            this.DataBytes = _dataCreator.DataBytes;
            this.CreateMessage();
        }

        /// <summary>
        /// This constructors receives the databytes and the addresses from the TCP class. The databytes and addresses are interpreted as datatypes matching the Message Name
        /// </summary>
        /// <param name="destinationAddress">The destination address. For a message from the MPC, this is the address of the Hoist Unit it is intended for.</param>
        /// <param name="sourceAddress">The source address. For a message from the MPC, this will always be 0x00.</param>
        /// <param name="dataBytes">
        /// The databytes as they are received from the TCP and parsed into the ProtocolMessage class. They are interpreted into the following types:
        /// SuppressWarningChargerOff (bool)
        /// SuppressWarningChargerOn (bool)
        /// SuppressWarningChargerOffBuzzer (bool)
        /// StandbyOnChargerOn (bool)
        /// </param>
        public GetChargerSettingsResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.MpcResponse;

            this.DataBytes = dataBytes as List<byte>;

            // The consumer is given no offsets, so each call takes the next value from the
            // payload. The four reads below must stay in the same order as the four writes in the
            // sending constructor.
            var _dataConsumer = new DataArrayConsumer(this.DataBytes, this.TelegramType);

            this.SuppressWarningChargerOff = _dataConsumer.GetBool();

            this.SuppressWarningChargerOn = _dataConsumer.GetBool();

            this.SuppressWarningChargerOffBuzzer = _dataConsumer.GetBool();

            // This is the fourth and last value read. Any extra bytes in the payload are not read
            // by this constructor.
            this.StandbyOnChargerOn = _dataConsumer.GetBool();
        }

        #endregion Constructors


        #region Properties

        /// <summary>
        /// Suppress warning if charger is turned off.
        /// </summary>
        public bool SuppressWarningChargerOff { get; }
        
        /// <summary>
        /// Suppress warning if charger is turned on.
        /// </summary>
        public bool SuppressWarningChargerOn { get; }
        
        /// <summary>
        /// Suppress playing a warning buzzer when charger is turned off.
        /// </summary>
        public bool SuppressWarningChargerOffBuzzer { get; }
        
        /// <summary>
        /// Standby on if charger is turned on.
        /// </summary>
        public bool StandbyOnChargerOn { get; }
        #endregion Properties

        #region Methods
        
        /// <summary>
        /// Returns string representation of the message, including the classname and properties.
        /// </summary>
        /// <returns>String.</returns>
        public override string ToString()
        {
            // Each flag prints as True or False, in wire order, so a log line can be compared
            // against the payload directly.
            return base.ToString() + ", " + string.Format("SuppressWarningChargerOff: {0}, ", this.SuppressWarningChargerOff) + string.Format("SuppressWarningChargerOn: {0}, ", this.SuppressWarningChargerOn) + string.Format("SuppressWarningChargerOffBuzzer: {0}, ", this.SuppressWarningChargerOffBuzzer) + string.Format("StandbyOnChargerOn: {0}", this.StandbyOnChargerOn);
        }

        #endregion Methods
    }
}
