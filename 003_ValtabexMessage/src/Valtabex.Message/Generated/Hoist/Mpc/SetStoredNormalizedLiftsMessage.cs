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
    ///     SetStoredNormalizedLiftsMessage: This message will set the value of the NormalizedLifts in non-volatile data.
    ///       Notice: This should only be used during troubleshooting. Misuse may lead to degraded performance of the lift during operation due to inaccurate lifted height.
    /// </summary>
    public class SetStoredNormalizedLiftsMessage : RequestMessage {
        /// <summary>
        /// Three double words are written and read. Change this together with the Description on
        /// NormalizedLifts.
        /// </summary>
        private const int NormalizedLiftsMaxLength = 3;

        #region Support for RequestMessage
        /// <summary>
        /// These are the same retry defaults as the other set-stored requests: 3 attempts, 1000 ms.
        /// </summary>
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        /// <summary>
        /// Paired with the response type that carries the same MessageType constant.
        /// </summary>
        protected override Type DefaultResponse =>
            typeof(SetStoredNormalizedLiftsResponse);
        #endregion

        #region Ctors
        /// <summary>
        ///     Initialize a new instance of <see cref="SetStoredNormalizedLiftsMessage"/>.
        /// </summary>
        /// <param name="destinationAddress">The <see cref="DestinationAddress"/> to send to.</param>
        public SetStoredNormalizedLiftsMessage(DestinationAddress destinationAddress, uint[] NormalizedLifts)
            : base(destinationAddress) {
            // This precedes the creator, which is given TelegramType.
            TelegramType = TelegramType.MpcRequest;
            var telegramArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_STORED_NORMALIZED_LIFTS, TelegramType);
            // The array length is checked before anything is encoded. A null array throws
            // NullReferenceException rather than this ArgumentException.
            if (NormalizedLifts.Length != NormalizedLiftsMaxLength) throw new ArgumentException($"{nameof(NormalizedLifts)} has length of {NormalizedLifts.Length}, the expected length is {NormalizedLiftsMaxLength}");
            // Values are encoded in array order as double words.
            foreach (var item in NormalizedLifts) {
                telegramArrayCreator.AddDoubleWord(item);
            }
            // This is a reference to the caller's array; later edits show here but not in
            // DataBytes.
            this.NormalizedLifts = NormalizedLifts;
            DataBytes = telegramArrayCreator.DataBytes;
            // It stays last so TelegramType and DataBytes are set before it runs.
            CreateMessage();
        }

        /// <summary>
        ///     Initialize a new instance of <see cref="SetStoredNormalizedLiftsMessage"/>.
        /// </summary>
        /// <param name="destinationAddress">The <see cref="DestinationAddress"/> to send to.</param>
        /// <param name="sourceAddress">The <see cref="SourceAddress"/> to send from.</param>
        /// <param name="dataBytes">The bytes to send.</param>
        public SetStoredNormalizedLiftsMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress) {
            TelegramType = TelegramType.MpcRequest;
            DataBytes = dataBytes as List<byte>; //NOTE: The internal GetBytes implementation utilizes conversion, therefore no need to rerun GetBytes
            var telegramArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Always reads three values. The length of dataBytes is not checked against that, and
            // CreateMessage is not called.
            NormalizedLifts = telegramArrayConsumer.GetDoubleWordArray(NormalizedLiftsMaxLength).ToArray();
        }
        #endregion

        #region Properties
        [Description("3")]
        public uint[] NormalizedLifts { get; }
        #endregion

        /// <summary>
        /// NormalizedLifts is non-null after either constructor, e.g. output ", NormalizedLifts:
        /// 10, 20, 30".
        /// </summary>
        public override string ToString() {
            return base.ToString() + ", NormalizedLifts: " + string.Join(", ", NormalizedLifts);
        }
    }
}
