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
    ///     SetStoredNormalizedTrainerLiftsMessage: This message will set the value of the NormalizedTrainerLifts in non-volatile data.
    ///       Notice: This should only be used during troubleshooting. Misuse may lead to degraded performance of the lift during operation due to inaccurate trainer height.
    /// </summary>
    public class SetStoredNormalizedTrainerLiftsMessage : RequestMessage {
        /// <summary>
        /// Three double words are written and read. Keep it in step with the Description on
        /// NormalizedTrainerLifts.
        /// </summary>
        private const int NormalizedTrainerLiftsMaxLength = 3;

        #region Support for RequestMessage
        /// <summary>
        /// These use the same retry defaults as the other set-stored requests: 3 attempts, 1000 ms.
        /// </summary>
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        /// <summary>
        /// The reply type is built with this same MessageType constant.
        /// </summary>
        protected override Type DefaultResponse =>
            typeof(SetStoredNormalizedTrainerLiftsResponse);
        #endregion

        #region Ctors
        /// <summary>
        ///     Initialize a new instance of <see cref="SetStoredNormalizedTrainerLiftsMessage"/>.
        /// </summary>
        /// <param name="destinationAddress">The <see cref="DestinationAddress"/> to send to.</param>
        public SetStoredNormalizedTrainerLiftsMessage(DestinationAddress destinationAddress, uint[] NormalizedTrainerLifts)
            : base(destinationAddress) {
            // This must come before the creator, which takes TelegramType.
            TelegramType = TelegramType.MpcRequest;
            var telegramArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_STORED_NORMALIZED_TRAINER_LIFTS, TelegramType);
            // The length is checked before encoding begins. A null array throws
            // NullReferenceException here instead of ArgumentException.
            if (NormalizedTrainerLifts.Length != NormalizedTrainerLiftsMaxLength) throw new ArgumentException($"{nameof(NormalizedTrainerLifts)} has length of {NormalizedTrainerLifts.Length}, the expected length is {NormalizedTrainerLiftsMaxLength}");
            // Each uint is written in order as one double word.
            foreach (var item in NormalizedTrainerLifts) {
                telegramArrayCreator.AddDoubleWord(item);
            }
            // This keeps the caller's array, not a copy. Later edits change the property but not
            // the bytes built above.
            this.NormalizedTrainerLifts = NormalizedTrainerLifts;
            DataBytes = telegramArrayCreator.DataBytes;
            // It stays last so TelegramType and DataBytes are both in place.
            CreateMessage();
        }

        /// <summary>
        ///     Initialize a new instance of <see cref="SetStoredNormalizedTrainerLiftsMessage"/>.
        /// </summary>
        /// <param name="destinationAddress">The <see cref="DestinationAddress"/> to send to.</param>
        /// <param name="sourceAddress">The <see cref="SourceAddress"/> to send from.</param>
        /// <param name="dataBytes">The bytes to send.</param>
        public SetStoredNormalizedTrainerLiftsMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress) {
            TelegramType = TelegramType.MpcRequest;
            DataBytes = dataBytes as List<byte>; //NOTE: The internal GetBytes implementation utilizes conversion, therefore no need to rerun GetBytes
            var telegramArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Three values are always read. The byte count of dataBytes is not compared, and
            // CreateMessage is not called on this path.
            NormalizedTrainerLifts = telegramArrayConsumer.GetDoubleWordArray(NormalizedTrainerLiftsMaxLength).ToArray();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Keep this equal to NormalizedTrainerLiftsMaxLength.
        /// </summary>
        [Description("3")]
        public uint[] NormalizedTrainerLifts { get; }
        #endregion

        /// <summary>
        /// The array is never null after construction, e.g. output ", NormalizedTrainerLifts: 5, 6,
        /// 7".
        /// </summary>
        public override string ToString() {
            return base.ToString() + ", NormalizedTrainerLifts: " + string.Join(", ", NormalizedTrainerLifts);
        }
    }
}
