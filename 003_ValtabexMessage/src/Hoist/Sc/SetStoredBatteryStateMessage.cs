namespace Valtabex.Message.Hoist.Sc
{
    using BatteryState = Valtabex.Message.Enums.Sc.BatteryState;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Enums;
    using Enums.Sc;
    using HoistParser;

    /// <inheritdoc />
    /// <summary>
    /// Sends Stored Battery State to SC. SC will respond with a <see cref="SetStoredBatteryStateResponse" />. Use <see cref="Message.ExpectedResponse" />.SendAndAwaitResponse()
    /// </summary>
    public class SetStoredBatteryStateMessage : RequestMessage
    {
        private const int BatteryStateMaxLength = 2;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Valtabex.Message.Hoist.Sc.SetStoredBatteryStateMessage" /> class,
        /// used when construction the message
        /// </summary>
        /// <param name="destinationAddress">Address of the destination.</param>
        /// <param name="BatteryState">[2 Byte Enum] Current battery state</param>
        public SetStoredBatteryStateMessage(
            DestinationAddress destinationAddress,
            BatteryState[] BatteryState)
            : base(destinationAddress)
        {
            // TelegramType is set before the creator, which is built with it.
            TelegramType = TelegramType.ScRequest;
                DataArrayCreator dataArrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_STORED_BATTERY_STATE, TelegramType);
                // Exactly two states are required. Another count throws ArgumentException before
                // any byte is written, and a null array throws NullReferenceException at this
                // check.
                if (BatteryState.Length != 2)
                    throw new ArgumentException($"BatteryState has length of {BatteryState.Length}, the expected length is {2}");
                // Each state is one byte, in array order. An enum value above 255 keeps only its
                // low byte under the default unchecked cast.
                foreach (BatteryState _BatteryState in BatteryState)
                   dataArrayCreator.AddByte((byte)_BatteryState);
                // The array is kept by reference. Later edits change BatteryState but not the
                // bytes already in DataBytes.
                this.BatteryState = BatteryState;
            // CreateMessage is called only after both state bytes have been added.
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Valtabex.Message.Hoist.Sc.SetStoredBatteryStateMessage" /> class,
        /// used when parsing new messages
        /// </summary>
        /// <param name="destinationAddress">Address of the destination.</param>
        /// <param name="sourceAddress">Address of source.</param>
        /// <param name="dataBytes">Total element length is 2. [byte* 0:1] Current battery state</param>
        public SetStoredBatteryStateMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            // The cast keeps the given list itself, not a copy.
            DataBytes = dataBytes as List<byte>;
                DataArrayConsumer dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
                // This reads exactly two bytes and casts each one to BatteryState without checking
                // it. A byte with no named member is kept as its number.
                BatteryState = dataArrayConsumer.GetByteArray(2).ToArray().Select(i => (BatteryState)i).ToArray();
        }

        /// <summary>
        /// [2 Byte Enum] Current battery state
        /// </summary>
        [Description("2")]
        public BatteryState[] BatteryState { get; }

        /// <summary>
        /// Returns the default number of send attempts. Note that this may vary depending on programmed
        /// Valtabex Hoist Support part numbers.
        /// </summary>
        protected override int DefaultAttempts => 3;

        /// <summary>
        /// Returns the expected default response time. Note that this may vary depending on programmed
        /// Valtabex Hoist Support part numbers.
        /// </summary>
        protected override int DefaultTimeMs => 1000;

        /// <summary>
        /// Returns an object of an expected response message. This value is used by default in <see cref="Message.ExpectedResponse" />,
        /// unless assigned externally.
        /// </summary>
        protected override Type DefaultResponse => typeof(SetStoredBatteryStateResponse);

        /// <summary>
        /// Returns a <see cref="T:System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="T:System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // The states are joined with ", " and printed by member name, or by number when no
            // member matches.
            return base.ToString() + ", "
                + $"BatteryState: {string.Join(", ", BatteryState)}";
        }
    }
}
