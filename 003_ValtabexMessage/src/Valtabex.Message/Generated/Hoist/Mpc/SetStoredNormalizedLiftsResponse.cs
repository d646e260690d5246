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
    /// This is the reply to SetStoredNormalizedLiftsMessage. It reuses that MessageType and the
    /// three double-word layout.
    /// </summary>
    public class SetStoredNormalizedLiftsResponse : Message {
        /// <summary>
        /// This must equal the request's count and the Description below.
        /// </summary>
        private const int NormalizedLiftsMaxLength = 3;

        #region Ctors
        /// <summary>
        ///     Initialize a new instance of <see cref="SetStoredNormalizedLiftsResponse"/>.
        /// </summary>
        /// <param name="destinationAddress">The <see cref="DestinationAddress"/> to send to.</param>
        /// <param name="sourceAddress">The <see cref="SourceAddress"/> to send from.</param>
        public SetStoredNormalizedLiftsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint[] NormalizedLifts)
            : base(destinationAddress, sourceAddress) {
            // This is set before the creator because the creator receives TelegramType.
            TelegramType = TelegramType.MpcResponse;
            var telegramArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_STORED_NORMALIZED_LIFTS, TelegramType);
            // Only length three is accepted. A null array fails on Length first.
            if (NormalizedLifts.Length != NormalizedLiftsMaxLength) throw new ArgumentException($"{nameof(NormalizedLifts)} has length of {NormalizedLifts.Length}, the expected length is {NormalizedLiftsMaxLength}");
            foreach (var item in NormalizedLifts) {
                telegramArrayCreator.AddDoubleWord(item);
            }
            // The array is stored by reference, not copied.
            this.NormalizedLifts = NormalizedLifts;
            DataBytes = telegramArrayCreator.DataBytes;
            // This is called after DataBytes holds the encoded values.
            CreateMessage();
        }
        /// <summary>
        ///     Initialize a new instance of <see cref="SetStoredNormalizedLiftsResponse"/>.
        /// </summary>
        /// <param name="destinationAddress">The <see cref="DestinationAddress"/> to send to.</param>
        /// <param name="sourceAddress">The <see cref="SourceAddress"/> to send from.</param>
        /// <param name="dataBytes">The bytes to send.</param>
        public SetStoredNormalizedLiftsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress) {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>; //NOTE: The internal GetBytes implementation utilizes conversion, therefore no need to rerun GetBytes
            var telegramArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Reads exactly three double words and skips CreateMessage.
            NormalizedLifts = telegramArrayConsumer.GetDoubleWordArray(NormalizedLiftsMaxLength).ToArray();
        }
        #endregion

        #region Properties
        [Description("3")]
        public uint[] NormalizedLifts { get; }
        #endregion

        /// <summary>
        /// Prints the values comma-separated, e.g. ", NormalizedLifts: 0, 0, 7".
        /// </summary>
        public override string ToString() {
            return base.ToString() + ", NormalizedLifts: " + string.Join(", ", NormalizedLifts);
        }
    }
}
