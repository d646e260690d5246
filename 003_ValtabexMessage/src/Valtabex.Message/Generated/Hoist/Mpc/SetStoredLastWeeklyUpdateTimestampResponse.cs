using System.Collections.Generic;
using System.Linq;
using Valtabex.Message;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.Mpc {
    /// <summary>
    /// This is the reply for SetStoredLastWeeklyUpdateTimestampMessage. It shares its MessageType
    /// and carries one double word.
    /// </summary>
    public class SetStoredLastWeeklyUpdateTimestampResponse : Message {
        #region Ctors
        /// <summary>
        ///     Initialize a new instance of <see cref="SetStoredLastWeeklyUpdateTimestampResponse"/>.
        /// </summary>
        /// <param name="destinationAddress">The <see cref="DestinationAddress"/> to send to.</param>
        /// <param name="sourceAddress">The <see cref="SourceAddress"/> to send from.</param>
        public SetStoredLastWeeklyUpdateTimestampResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint LastWeeklyUpdateTimestamp)
            : base(destinationAddress, sourceAddress) {
            // This is set before the creator because the creator is given TelegramType.
            TelegramType = TelegramType.MpcResponse;
            var telegramArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_STORED_LAST_WEEKLY_UPDATE_TIMESTAMP, TelegramType);
            // Any uint value is accepted unchecked, zero included.
            telegramArrayCreator.AddDoubleWord(LastWeeklyUpdateTimestamp);
            this.LastWeeklyUpdateTimestamp = LastWeeklyUpdateTimestamp;
            DataBytes = telegramArrayCreator.DataBytes;
            // Kept after DataBytes so it runs on the finished payload.
            CreateMessage();
        }
        /// <summary>
        ///     Initialize a new instance of <see cref="SetStoredLastWeeklyUpdateTimestampResponse"/>.
        /// </summary>
        /// <param name="destinationAddress">The <see cref="DestinationAddress"/> to send to.</param>
        /// <param name="sourceAddress">The <see cref="SourceAddress"/> to send from.</param>
        /// <param name="dataBytes">The bytes to send.</param>
        public SetStoredLastWeeklyUpdateTimestampResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress) {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>; //NOTE: The internal GetBytes implementation utilizes conversion, therefore no need to rerun GetBytes
            var telegramArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Exactly one double word is read; CreateMessage is not called on this path.
            LastWeeklyUpdateTimestamp = telegramArrayConsumer.GetDoubleWord();
        }
        #endregion

        #region Properties
        public uint LastWeeklyUpdateTimestamp { get; }
        #endregion

        /// <summary>
        /// The value is printed as a plain number, not formatted as a date.
        /// </summary>
        public override string ToString() {
            return base.ToString() 
                 + $", LastWeeklyUpdateTimestamp: {LastWeeklyUpdateTimestamp}";
        }
    }
}
