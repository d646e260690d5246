using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Valtabex.Message;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.Mpc {
    /// <summary>
    /// This is the reply to SetStoredLiftsLastWeekMessage, with the same MessageType and seven-word
    /// layout.
    /// </summary>
    public class SetStoredLiftsLastWeekResponse : Message {
        /// <summary>
        /// This must match the request's seven entries and the Description below.
        /// </summary>
        private const int LiftsLastWeekMaxLength = 7;

        #region Ctors
        /// <summary>
        ///     Initialize a new instance of <see cref="SetStoredLiftsLastWeekResponse"/>.
        /// </summary>
        /// <param name="destinationAddress">The <see cref="DestinationAddress"/> to send to.</param>
        /// <param name="sourceAddress">The <see cref="SourceAddress"/> to send from.</param>
        public SetStoredLiftsLastWeekResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort[] LiftsLastWeek)
            : base(destinationAddress, sourceAddress) {
            // This is set first because the creator is constructed with TelegramType.
            TelegramType = TelegramType.MpcResponse;
            var telegramArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_STORED_LIFTS_LAST_WEEK, TelegramType);
            // Arrays of any length other than seven are rejected; a null array fails on Length.
            if (LiftsLastWeek.Length != LiftsLastWeekMaxLength) throw new ArgumentException($"{nameof(LiftsLastWeek)} has length of {LiftsLastWeek.Length}, the expected length is {LiftsLastWeekMaxLength}");
            foreach (var item in LiftsLastWeek) {
                // Each ushort is written as a word, in order, with a maximum of 65535 per entry.
                telegramArrayCreator.AddWord(item);
            }
            // This stores the caller's array itself, not a copy.
            this.LiftsLastWeek = LiftsLastWeek;
            DataBytes = telegramArrayCreator.DataBytes;
            // This is called only after DataBytes is assigned.
            CreateMessage();
        }
        /// <summary>
        ///     Initialize a new instance of <see cref="SetStoredLiftsLastWeekResponse"/>.
        /// </summary>
        /// <param name="destinationAddress">The <see cref="DestinationAddress"/> to send to.</param>
        /// <param name="sourceAddress">The <see cref="SourceAddress"/> to send from.</param>
        /// <param name="dataBytes">The bytes to send.</param>
        public SetStoredLiftsLastWeekResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress) {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>; //NOTE: The internal GetBytes implementation utilizes conversion, therefore no need to rerun GetBytes
            var telegramArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // A fixed seven words are read, with no CreateMessage on this path.
            LiftsLastWeek = telegramArrayConsumer.GetWordArray(LiftsLastWeekMaxLength).ToArray();
        }
        #endregion

        #region Properties
        [Description("7")]
        public ushort[] LiftsLastWeek { get; }
        #endregion

        /// <summary>
        /// Example output ends with ", LiftsLastWeek: 1, 0, 4, 2, 0, 0, 3".
        /// </summary>
        public override string ToString() {
            return base.ToString() + ", LiftsLastWeek: " + string.Join(", ", LiftsLastWeek);
        }
    }
}
