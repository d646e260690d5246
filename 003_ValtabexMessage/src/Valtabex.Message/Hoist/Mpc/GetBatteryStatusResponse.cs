namespace Valtabex.Message.Hoist.Mpc
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    using Enums;
    using HoistParser;

    /// <summary>
    /// GetBatteryStatusResponse is received from the MPC.
    /// The Hoist Unit sends the Response back to the MPC after receiving the 'get battery status request'.
    /// The battery status is transmitted as a bit field with a byte per battery (2). The state of the battery indicates whether it is inactive, whether it is okay or if it has an error. 
    /// In the second byte, the voltages of the batteries are transmitted as an unsigned integer denoted in mV [1, 2]. 
    /// Additionally, the Analogue Digital Conversion values of the batteries are transmitted as these relate to the voltages of the batteries but provide an analogue measure that exceeds the voltages that may be measured by a microcontroller or microprocessor.
    /// This field is excess for information purposes, but has no known external use.
    /// </summary>
    public class GetBatteryStatusResponse : Message
    {
        #region Constructors

        /// <summary>
        /// This constructor receives the datafields in the correct types and packs them into a Message class
        /// </summary>
        /// <param name="destinationAddress">The destination address. For a message from the MPC, this is the address of the Hoist Unit it is intended for.</param>
        /// <param name="sourceAddress">The source address. For a message from the MPC, this will always be 0x00.</param>
        /// <param name="State">
        /// Provide an array of type BatteryState with a length of 2.        
        /// </param>
        /// <param name="VoltageMv">
        /// Provide an array of type ushort with a length of 2.        
        /// </param>
        /// <param name="Adc">
        /// Provide an array of type uint with a length of 2.        
        /// </param>
        public GetBatteryStatusResponse(
            DestinationAddress destinationAddress, 
            SourceAddress sourceAddress,
            BatteryState[] State, ushort[] VoltageMv, uint[] Adc)
            : base(destinationAddress, sourceAddress)
        {
            // TelegramType is set first because the DataArrayCreator on the next step is built
            // from it. Moving this assignment below that step would hand the creator whatever
            // value the property held before.
            this.TelegramType = TelegramType.MpcResponse;

            // The payload order is fixed: two state bytes, then two voltage words, then two ADC
            // double words. The receiving constructor reads in the same order, so a change on one
            // side must be made on the other too.
            var _dataCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_BATTERY_STATUS, this.TelegramType);

            // Each array must hold exactly two entries, one per battery. A wrong length throws
            // before any value from that array is written.
            if (State.Length != GetBatteryStatusResponse.StateMaxLength) throw new ArgumentException("State has length of " + State.Length.ToString() + ", the expected length is " + 2.ToString());
            foreach (BatteryState value in State)
                {
                    _dataCreator.AddByte((byte)value);
                }
            // The caller's array is kept by reference. Changing it afterwards alters this property
            // but not the bytes already placed in the payload.
            this.State = State;
            if (VoltageMv.Length != GetBatteryStatusResponse.VoltageMvMaxLength) throw new ArgumentException("VoltageMv has length of " + VoltageMv.Length.ToString() + ", the expected length is " + 2.ToString());
            foreach (ushort value in VoltageMv)
                {
                    // Voltages are in mV, so 15000 is 15 V. A ushort allows up to 65535, which is
                    // 65.535 V.
                    _dataCreator.AddWord(value);
                }
            this.VoltageMv = VoltageMv;
            if (Adc.Length != GetBatteryStatusResponse.AdcMaxLength) throw new ArgumentException("Adc has length of " + Adc.Length.ToString() + ", the expected length is " + 2.ToString());
            foreach (uint value in Adc)
                {
                    // ADC readings are 12-bit (0 to 4095), but each one still goes on the wire as
                    // a full double word.
                    _dataCreator.AddDoubleWord(value);
                }
            this.Adc = Adc;
            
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
        /// State (BatteryState[]) with a length of 2.
        /// VoltageMv (ushort[]) with a length of 2.
        /// Adc (uint[]) with a length of 2.
        /// </param>
        public GetBatteryStatusResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.MpcResponse;

            this.DataBytes = dataBytes as List<byte>;

            var _dataConsumer = new DataArrayConsumer(this.DataBytes, this.TelegramType);

            // Casting a byte to BatteryState never throws. An unknown state is kept as its number,
            // and ToString then prints the number instead of a name.
            this.State = _dataConsumer.GetByteArray(GetBatteryStatusResponse.StateMaxLength).ToArray().Select(i => (BatteryState)i).ToArray();
            this.VoltageMv = _dataConsumer.GetWordArray(GetBatteryStatusResponse.VoltageMvMaxLength).ToArray();
            // The same length constants as the sending side are used, so both sides agree on two
            // entries per field.
            this.Adc = _dataConsumer.GetDoubleWordArray(GetBatteryStatusResponse.AdcMaxLength).ToArray();
        }

        #endregion Constructors

        #region Constants

        /// <summary>
        /// There is one entry per battery. These constants are shared by encoding and decoding, so
        /// changing one changes the wire layout for both.
        /// </summary>
        private const int StateMaxLength = 2;

        private const int VoltageMvMaxLength = 2;

        private const int AdcMaxLength = 2;

        #endregion Constants


        #region Properties

        /// <summary>
        /// The state of the battery.
        /// </summary>
        [Description("2")]
        public BatteryState[] State { get; }
        
        /// <summary>
        /// The converted measured battery voltage, without load, but including battery reasistance, denoted in mV, resulting in a range 0 – 65535. Of this range, only the integers between 0 and 15000 are valid.
        /// </summary>
        [Description("2")]
        public ushort[] VoltageMv { get; }
        
        /// <summary>
        /// Value of the battery ADC (Analog-to-digital converter) [resolution: unknown, range 0 ... 4095 (12 bit)].
        /// </summary>
        [Description("2")]
        public uint[] Adc { get; }
        #endregion Properties

        #region Methods
        
        /// <summary>
        /// Returns string representation of the message, including the classname and properties.
        /// </summary>
        /// <returns>String.</returns>
        public override string ToString()
        {
            return base.ToString() + ", " + "State: " + string.Join(", ", this.State) + ", " + "VoltageMv: " + string.Join(", ", this.VoltageMv) + ", " + "Adc: " + string.Join(", ", this.Adc);
        }

        #endregion Methods
    }
}
