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
    /// This is the reply to SetStoredNormalizedTrainerLiftsMessage, sharing its MessageType and
    /// three double-word layout.
    /// </summary>
    public class SetStoredNormalizedTrainerLiftsResponse : Message {
        /// <summary>
        /// This must match the request's count and the Description below.
        /// </summary>
        private const int NormalizedTrainerLiftsMaxLength = 3;

        #region Ctors
        /// <summary>
        ///     Initialize a new instance of <see cref="SetStoredNormalizedTrainerLiftsResponse"/>.
        /// </summary>
        /// <param name="destinationAddress">The <see cref="DestinationAddress"/> to send to.</param>
        /// <param name="sourceAddress">The <see cref="SourceAddress"/> to send from.</param>
        public SetStoredNormalizedTrainerLiftsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint[] NormalizedTrainerLifts)
            : base(destinationAddress, sourceAddress) {
            // This is set before the creator because the creator takes TelegramType.
            TelegramType = TelegramType.MpcResponse;
            var telegramArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_STORED_NORMALIZED_TRAINER_LIFTS, TelegramType);
            // Lengths other than three are rejected, and a null array fails on Length first.
            if (NormalizedTrainerLifts.Length != NormalizedTrainerLiftsMaxLength) throw new ArgumentException($"{nameof(NormalizedTrainerLifts)} has length of {NormalizedTrainerLifts.Length}, the expected length is {NormalizedTrainerLiftsMaxLength}");
            foreach (var item in NormalizedTrainerLifts) {
                // Each value is written as a double word, in array order.
                telegramArrayCreator.AddDoubleWord(item);
            }
            // The array is stored by reference; caller edits after this show in the property only.
            this.NormalizedTrainerLifts = NormalizedTrainerLifts;
            DataBytes = telegramArrayCreator.DataBytes;
            // This is called only once DataBytes is assigned.
            CreateMessage();
        }
        /// <summary>
        ///     Initialize a new instance of <see cref="SetStoredNormalizedTrainerLiftsResponse"/>.
        /// </summary>
        /// <param name="destinationAddress">The <see cref="DestinationAddress"/> to send to.</param>
        /// <param name="sourceAddress">The <see cref="SourceAddress"/> to send from.</param>
        /// <param name="dataBytes">The bytes to send.</param>
        public SetStoredNormalizedTrainerLiftsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress) {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>; //NOTE: The internal GetBytes implementation utilizes conversion, therefore no need to rerun GetBytes
            var telegramArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // A fixed three double words are read, with no CreateMessage here.
            NormalizedTrainerLifts = telegramArrayConsumer.GetDoubleWordArray(NormalizedTrainerLiftsMaxLength).ToArray();
        }
        #endregion

        #region Properties
        [Description("3")]
        public uint[] NormalizedTrainerLifts { get; }
        #endregion

        /// <summary>
        /// Example output ends with ", NormalizedTrainerLifts: 1, 2, 3".
        /// </summary>
        public override string ToString() {
            return base.ToString() + ", NormalizedTrainerLifts: " + string.Join(", ", NormalizedTrainerLifts);
        }
    }
}
