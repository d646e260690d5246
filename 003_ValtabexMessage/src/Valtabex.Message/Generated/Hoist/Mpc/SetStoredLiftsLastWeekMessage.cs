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
    ///     SetStoredLiftsLastWeekMessage: This message will set the value of the LiftsLastWeek in non-volatile data.
    /// </summary>
    public class SetStoredLiftsLastWeekMessage : RequestMessage {
        /// <summary>
        /// Seven entries are written and read. The Description on LiftsLastWeek must stay equal to
        /// this.
        /// </summary>
        private const int LiftsLastWeekMaxLength = 7;

        #region Support for RequestMessage
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        /// <summary>
        /// The reply uses the same MessageType constant as this request.
        /// </summary>
        protected override Type DefaultResponse =>
            typeof(SetStoredLiftsLastWeekResponse);
        #endregion

        #region Ctors
        /// <summary>
        ///     Initialize a new instance of <see cref="SetStoredLiftsLastWeekMessage"/>.
        /// </summary>
        /// <param name="destinationAddress">The <see cref="DestinationAddress"/> to send to.</param>
        public SetStoredLiftsLastWeekMessage(DestinationAddress destinationAddress, ushort[] LiftsLastWeek)
            : base(destinationAddress) {
            // This must be set before the creator, which takes TelegramType.
            TelegramType = TelegramType.MpcRequest;
            var telegramArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_STORED_LIFTS_LAST_WEEK, TelegramType);
            // Any length other than seven is rejected before encoding. A null array throws
            // NullReferenceException here.
            if (LiftsLastWeek.Length != LiftsLastWeekMaxLength) throw new ArgumentException($"{nameof(LiftsLastWeek)} has length of {LiftsLastWeek.Length}, the expected length is {LiftsLastWeekMaxLength}");
            foreach (var item in LiftsLastWeek) {
                // Entries are ushort and go through AddWord, not AddDoubleWord, so each is capped
                // at 65535.
                telegramArrayCreator.AddWord(item);
            }
            // The array is kept by reference; later edits change the property, not the encoded
            // bytes.
            this.LiftsLastWeek = LiftsLastWeek;
            DataBytes = telegramArrayCreator.DataBytes;
            // This runs last, once TelegramType and DataBytes are both set.
            CreateMessage();
        }

        /// <summary>
        ///     Initialize a new instance of <see cref="SetStoredLiftsLastWeekMessage"/>.
        /// </summary>
        /// <param name="destinationAddress">The <see cref="DestinationAddress"/> to send to.</param>
        /// <param name="sourceAddress">The <see cref="SourceAddress"/> to send from.</param>
        /// <param name="dataBytes">The bytes to send.</param>
        public SetStoredLiftsLastWeekMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress) {
            TelegramType = TelegramType.MpcRequest;
            DataBytes = dataBytes as List<byte>; //NOTE: The internal GetBytes implementation utilizes conversion, therefore no need to rerun GetBytes
            var telegramArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Seven words are always read here. The size of dataBytes is not checked against that
            // count, and CreateMessage is not called.
            LiftsLastWeek = telegramArrayConsumer.GetWordArray(LiftsLastWeekMaxLength).ToArray();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Keep this equal to LiftsLastWeekMaxLength.
        /// </summary>
        [Description("7")]
        public ushort[] LiftsLastWeek { get; }
        #endregion

        public override string ToString() {
            return base.ToString() + ", LiftsLastWeek: " + string.Join(", ", LiftsLastWeek);
        }
    }
}
