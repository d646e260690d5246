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
    /// This is the reply to SetStoredOverloadLiftsMessage, with the same MessageType and three
    /// double-word layout.
    /// </summary>
    public class SetStoredOverloadLiftsResponse : Message {
        /// <summary>
        /// This must match the request's count and the Description below.
        /// </summary>
        private const int OverloadLiftsMaxLength = 3;

        #region Ctors
        /// <summary>
        ///     Initialize a new instance of <see cref="SetStoredOverloadLiftsResponse"/>.
        /// </summary>
        /// <param name="destinationAddress">The <see cref="DestinationAddress"/> to send to.</param>
        /// <param name="sourceAddress">The <see cref="SourceAddress"/> to send from.</param>
        public SetStoredOverloadLiftsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint[] OverloadLifts)
            : base(destinationAddress, sourceAddress) {
            // This is set first because the creator is given TelegramType.
            TelegramType = TelegramType.MpcResponse;
            var telegramArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_STORED_OVERLOAD_LIFTS, TelegramType);
            // Only arrays of length three pass, and a null array fails on Length.
            if (OverloadLifts.Length != OverloadLiftsMaxLength) throw new ArgumentException($"{nameof(OverloadLifts)} has length of {OverloadLifts.Length}, the expected length is {OverloadLiftsMaxLength}");
            foreach (var item in OverloadLifts) {
                // Each uint is encoded in order as a double word.
                telegramArrayCreator.AddDoubleWord(item);
            }
            // A reference to the caller's array is stored, not a copy.
            this.OverloadLifts = OverloadLifts;
            DataBytes = telegramArrayCreator.DataBytes;
            // This is called after DataBytes is assigned.
            CreateMessage();
        }
        /// <summary>
        ///     Initialize a new instance of <see cref="SetStoredOverloadLiftsResponse"/>.
        /// </summary>
        /// <param name="destinationAddress">The <see cref="DestinationAddress"/> to send to.</param>
        /// <param name="sourceAddress">The <see cref="SourceAddress"/> to send from.</param>
        /// <param name="dataBytes">The bytes to send.</param>
        public SetStoredOverloadLiftsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress) {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>; //NOTE: The internal GetBytes implementation utilizes conversion, therefore no need to rerun GetBytes
            var telegramArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Exactly three double words are read, and CreateMessage is not called.
            OverloadLifts = telegramArrayConsumer.GetDoubleWordArray(OverloadLiftsMaxLength).ToArray();
        }
        #endregion

        #region Properties
        [Description("3")]
        public uint[] OverloadLifts { get; }
        #endregion

        /// <summary>
        /// Prints the values comma-separated after the base text.
        /// </summary>
        public override string ToString() {
            return base.ToString() + ", OverloadLifts: " + string.Join(", ", OverloadLifts);
        }
    }
}
