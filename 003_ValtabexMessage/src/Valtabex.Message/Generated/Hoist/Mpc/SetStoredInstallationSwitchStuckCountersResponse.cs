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
    /// This is the reply type named by SetStoredInstallationSwitchStuckCountersMessage. It uses the
    /// same MessageType and the same three double-word layout.
    /// </summary>
    public class SetStoredInstallationSwitchStuckCountersResponse : Message {
        /// <summary>
        /// This must match the request's count and the Description below.
        /// </summary>
        private const int FailCountMaxLength = 3;

        #region Ctors
        /// <summary>
        ///     Initialize a new instance of <see cref="SetStoredInstallationSwitchStuckCountersResponse"/>.
        /// </summary>
        /// <param name="destinationAddress">The <see cref="DestinationAddress"/> to send to.</param>
        /// <param name="sourceAddress">The <see cref="SourceAddress"/> to send from.</param>
        public SetStoredInstallationSwitchStuckCountersResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint[] FailCount)
            : base(destinationAddress, sourceAddress) {
            // This is set before the creator because the creator takes TelegramType.
            TelegramType = TelegramType.MpcResponse;
            var telegramArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_STORED_INSTALLATION_SWITCH_STUCK_COUNTERS, TelegramType);
            // Only arrays of exactly three are accepted. A null array fails on Length before this
            // message is thrown.
            if (FailCount.Length != FailCountMaxLength) throw new ArgumentException($"{nameof(FailCount)} has length of {FailCount.Length}, the expected length is {FailCountMaxLength}");
            foreach (var item in FailCount) {
                telegramArrayCreator.AddDoubleWord(item);
            }
            // The array is stored by reference, so later caller edits show in FailCount but not in
            // DataBytes.
            this.FailCount = FailCount;
            DataBytes = telegramArrayCreator.DataBytes;
            // This is called only after DataBytes is assigned.
            CreateMessage();
        }
        /// <summary>
        ///     Initialize a new instance of <see cref="SetStoredInstallationSwitchStuckCountersResponse"/>.
        /// </summary>
        /// <param name="destinationAddress">The <see cref="DestinationAddress"/> to send to.</param>
        /// <param name="sourceAddress">The <see cref="SourceAddress"/> to send from.</param>
        /// <param name="dataBytes">The bytes to send.</param>
        public SetStoredInstallationSwitchStuckCountersResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress) {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>; //NOTE: The internal GetBytes implementation utilizes conversion, therefore no need to rerun GetBytes
            var telegramArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // A fixed count of three is read. No CreateMessage call follows on this parse path.
            FailCount = telegramArrayConsumer.GetDoubleWordArray(FailCountMaxLength).ToArray();
        }
        #endregion

        #region Properties
        [Description("3")]
        public uint[] FailCount { get; }
        #endregion

        /// <summary>
        /// The output lists the counters comma-separated, e.g. ", FailCount: 0, 0, 5".
        /// </summary>
        public override string ToString() {
            return base.ToString() + ", FailCount: " + string.Join(", ", FailCount);
        }
    }
}
