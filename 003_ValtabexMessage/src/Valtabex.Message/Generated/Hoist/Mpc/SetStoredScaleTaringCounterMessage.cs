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
    ///     SetStoredScaleTaringCounterMessage: This message will set the value of the ScaleTaringCounter in non-volatile data.
    ///       Notice: This should only be used during troubleshooting. Misuse may lead to degraded performance of the lift during operation.
    /// </summary>
    public class SetStoredScaleTaringCounterMessage : RequestMessage {
        /// <summary>
        /// Despite the singular name, three counters are written and read. Change this together
        /// with the Description on ScaleTaringCounter.
        /// </summary>
        private const int ScaleTaringCounterMaxLength = 3;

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
            typeof(SetStoredScaleTaringCounterResponse);
        #endregion

        #region Ctors
        /// <summary>
        ///     Initialize a new instance of <see cref="SetStoredScaleTaringCounterMessage"/>.
        /// </summary>
        /// <param name="destinationAddress">The <see cref="DestinationAddress"/> to send to.</param>
        public SetStoredScaleTaringCounterMessage(DestinationAddress destinationAddress, uint[] ScaleTaringCounter)
            : base(destinationAddress) {
            // This must be set before the creator, which takes TelegramType.
            TelegramType = TelegramType.MpcRequest;
            var telegramArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_STORED_SCALE_TARING_COUNTER, TelegramType);
            // The length is checked before encoding. A null array throws NullReferenceException
            // here rather than ArgumentException.
            if (ScaleTaringCounter.Length != ScaleTaringCounterMaxLength) throw new ArgumentException($"{nameof(ScaleTaringCounter)} has length of {ScaleTaringCounter.Length}, the expected length is {ScaleTaringCounterMaxLength}");
            foreach (var item in ScaleTaringCounter) {
                // Each value is written as one double word, in array order.
                telegramArrayCreator.AddDoubleWord(item);
            }
            // The caller's array is kept by reference, so later edits show in the property but not
            // in DataBytes.
            this.ScaleTaringCounter = ScaleTaringCounter;
            DataBytes = telegramArrayCreator.DataBytes;
            // This stays last so TelegramType and DataBytes are both set.
            CreateMessage();
        }

        /// <summary>
        ///     Initialize a new instance of <see cref="SetStoredScaleTaringCounterMessage"/>.
        /// </summary>
        /// <param name="destinationAddress">The <see cref="DestinationAddress"/> to send to.</param>
        /// <param name="sourceAddress">The <see cref="SourceAddress"/> to send from.</param>
        /// <param name="dataBytes">The bytes to send.</param>
        public SetStoredScaleTaringCounterMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress) {
            TelegramType = TelegramType.MpcRequest;
            DataBytes = dataBytes as List<byte>; //NOTE: The internal GetBytes implementation utilizes conversion, therefore no need to rerun GetBytes
            var telegramArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Three values are always read. The length of dataBytes is not checked against that,
            // and CreateMessage is not called.
            ScaleTaringCounter = telegramArrayConsumer.GetDoubleWordArray(ScaleTaringCounterMaxLength).ToArray();
        }
        #endregion

        #region Properties
        [Description("3")]
        public uint[] ScaleTaringCounter { get; }
        #endregion

        /// <summary>
        /// Example output ends with ", ScaleTaringCounter: 4, 0, 1".
        /// </summary>
        public override string ToString() {
            return base.ToString() + ", ScaleTaringCounter: " + string.Join(", ", ScaleTaringCounter);
        }
    }
}
