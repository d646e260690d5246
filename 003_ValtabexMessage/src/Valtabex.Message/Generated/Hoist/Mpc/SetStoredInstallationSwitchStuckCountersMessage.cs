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
    ///     SetStoredInstallationSwitchStuckCountersMessage: This message will set the value of the InstallationSwitchStuckCounters in non-volatile data.
    ///       Notice: This should only be used during troubleshooting. Misuse may lead to degraded performance of the lift during operation.
    /// </summary>
    public class SetStoredInstallationSwitchStuckCountersMessage : RequestMessage {
        /// <summary>
        /// Exactly this many counters are accepted when building and read when parsing. The
        /// Description on FailCount repeats it as text, so change both together.
        /// </summary>
        private const int FailCountMaxLength = 3;

        #region Support for RequestMessage
        /// <summary>
        /// These override the RequestMessage defaults. Every request in this group uses 3 attempts
        /// and 1000 ms.
        /// </summary>
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        /// <summary>
        /// The response is built with the same MessageType constant as this request.
        /// </summary>
        protected override Type DefaultResponse =>
            typeof(SetStoredInstallationSwitchStuckCountersResponse);
        #endregion

        #region Ctors
        /// <summary>
        ///     Initialize a new instance of <see cref="SetStoredInstallationSwitchStuckCountersMessage"/>.
        /// </summary>
        /// <param name="destinationAddress">The <see cref="DestinationAddress"/> to send to.</param>
        public SetStoredInstallationSwitchStuckCountersMessage(DestinationAddress destinationAddress, uint[] FailCount)
            : base(destinationAddress) {
            // This is set before the creator is made because the creator is given TelegramType.
            TelegramType = TelegramType.MpcRequest;
            var telegramArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_STORED_INSTALLATION_SWITCH_STUCK_COUNTERS, TelegramType);
            // The length is checked before any value is added. A null array throws
            // NullReferenceException here, not ArgumentException.
            if (FailCount.Length != FailCountMaxLength) throw new ArgumentException($"{nameof(FailCount)} has length of {FailCount.Length}, the expected length is {FailCountMaxLength}");
            // Values are written in array order, one double word per uint.
            foreach (var item in FailCount) {
                telegramArrayCreator.AddDoubleWord(item);
            }
            // The caller's array is kept by reference, not copied. Editing it later changes
            // FailCount but not the bytes already encoded.
            this.FailCount = FailCount;
            DataBytes = telegramArrayCreator.DataBytes;
            // This stays last so TelegramType and DataBytes are both set when it runs.
            CreateMessage();
        }

        /// <summary>
        ///     Initialize a new instance of <see cref="SetStoredInstallationSwitchStuckCountersMessage"/>.
        /// </summary>
        /// <param name="destinationAddress">The <see cref="DestinationAddress"/> to send to.</param>
        /// <param name="sourceAddress">The <see cref="SourceAddress"/> to send from.</param>
        /// <param name="dataBytes">The bytes to send.</param>
        public SetStoredInstallationSwitchStuckCountersMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress) {
            TelegramType = TelegramType.MpcRequest;
            DataBytes = dataBytes as List<byte>; //NOTE: The internal GetBytes implementation utilizes conversion, therefore no need to rerun GetBytes
            var telegramArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // This always reads three values. The length of dataBytes is not compared with that
            // count here, and CreateMessage is not called on this path.
            FailCount = telegramArrayConsumer.GetDoubleWordArray(FailCountMaxLength).ToArray();
        }
        #endregion

        #region Properties
        [Description("3")]
        public uint[] FailCount { get; }
        #endregion

        /// <summary>
        /// FailCount is never null after construction, so the join always runs. Example output ends
        /// with ", FailCount: 1, 2, 3".
        /// </summary>
        public override string ToString() {
            return base.ToString() + ", FailCount: " + string.Join(", ", FailCount);
        }
    }
}
