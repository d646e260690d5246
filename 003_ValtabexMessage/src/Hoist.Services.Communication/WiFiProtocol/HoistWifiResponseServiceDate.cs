using Valtabex.Message.Enums;
using System;
using System.Collections.Generic;
using Valtabex.Message.WifiModuleParser;

namespace Valtabex.Message.WiFiProtocol
{
    /// <summary>
    /// The hoist wifi service date message.
    /// </summary>
    [Obsolete("This class is deprecated. The feature is no longer supported..")]
    public class HoistWifiResponseServiceDate : HoistWifiMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HoistWifiResponseServiceDate"/> class.
        /// </summary>
        /// <param name="lastServiceDate">
        /// The last service due date.
        /// </param>
        /// <param name="nextServiceDate">
        /// The next service due date.
        /// </param>
        /// <param name="liftTypeOne">
        /// The lift type one.
        /// </param>
        /// <param name="liftTypeTwo">
        /// The lift type two.
        /// </param>
        /// <param name="liftTypeThree">
        /// The lift type three.
        /// </param>
        /// <param name="liftTypeFour">
        /// The lift type four.
        /// </param>
        private HoistWifiResponseServiceDate(int lastServiceDate, int nextServiceDate, int liftTypeOne, int liftTypeTwo, int liftTypeThree, int liftTypeFour)
            : base(HoistMessageOpCode.WifiServiceDates)
        {
            this.LastServiceDate = lastServiceDate + UnixTimeOffset;
            this.NextServiceDate = nextServiceDate + UnixTimeOffset;
            this.LiftTypeOne = liftTypeOne;
            this.LifeTypeTwo = liftTypeTwo;
            this.LiftTypeThree = liftTypeThree;
            this.LiftTypeFour = liftTypeFour;
        }

        /// <summary>
        /// Gets the last service due date.
        /// </summary>
        public int LastServiceDate { get; private set; }

        /// <summary>
        /// Gets the next service due date.
        /// </summary>
        public int NextServiceDate { get; private set; }

        /// <summary>
        /// Gets the lift type one.
        /// </summary>
        public int LiftTypeOne { get; private set; }

        /// <summary>
        /// Gets the lift type two.
        /// </summary>
        public int LifeTypeTwo { get; private set; }

        /// <summary>
        /// Gets the lift type three.
        /// </summary>
        public int LiftTypeThree { get; private set; }

        /// <summary>
        /// Gets the lift type four.
        /// </summary>
        public int LiftTypeFour { get; private set; }

        /// <summary>
        /// The to string.
        /// </summary>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public override string ToString()
        {
            return string.Format(
                "LastServiceDate: {0}, NextServiceDate: {1}, LiftTypeOne: {2}, LifeTypeTwo: {3}, LiftTypeThree: {4}, LiftTypeFour: {5}",
                this.LastServiceDate,
                this.NextServiceDate,
                this.LiftTypeOne,
                this.LifeTypeTwo,
                this.LiftTypeThree,
                this.LiftTypeFour);
        }

        /// <summary>
        /// Parses the message bytes into an HoistWifiResponseServiceDate object.
        /// </summary>
        /// <param name="messageBytes">The message bytes.</param>
        /// <returns>
        /// An HoistWifiMessage.
        /// </returns>
        /// <exception cref="WifiModuleException">
        /// If any of the fields are equal to null, empty string or have a length invalid.
        /// </exception>
        internal static HoistWifiMessage ParseMessage(IEnumerable<byte> messageBytes)
        {
            ByteArrayParser byteArrayParser = new ByteArrayParser(messageBytes);

            return new HoistWifiResponseServiceDate(byteArrayParser.GetInt(), byteArrayParser.GetInt(), byteArrayParser.GetInt(), byteArrayParser.GetInt(), byteArrayParser.GetInt(), byteArrayParser.GetInt());
        }

        /// <summary>
        /// Creates a byte representation from the messageprotocol.
        /// </summary>
        /// <returns>
        /// A byte representation from the messageprotocol.
        /// </returns>
        internal override byte[] CreateMessage()
        {
            ByteArrayCreator byteArrayCreator = new ByteArrayCreator(this.OpCode);

            byteArrayCreator.AddInt(this.LastServiceDate);
            byteArrayCreator.AddInt(this.NextServiceDate);
            byteArrayCreator.AddInt(this.LiftTypeOne);
            byteArrayCreator.AddInt(this.LifeTypeTwo);
            byteArrayCreator.AddInt(this.LiftTypeThree);
            byteArrayCreator.AddInt(this.LiftTypeFour);

            return byteArrayCreator.CreateMessage();
        }
    }
}
