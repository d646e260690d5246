/*
 * Reports Wi-Fi firmware upgrade progress as an MPC response: a done flag followed by two
 * byte-sized percentages. The creating constructor writes the fields in the order bool,
 * LoadingPct, InstallDurationPct and then builds the telegram. The parsing constructor reads them
 * back from received bytes in that same order. GetWifiFwUpgradeStatusMessage names this type as
 * its DefaultResponse.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetWifiFwUpgradeStatusResponse : Message
    {
        #region Communication
        /// <summary>Initializes a new instance of the <see cref="GetWifiFwUpgradeStatusResponse"/> class for message creation</summary>
        public GetWifiFwUpgradeStatusResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, bool UpgradeDone, byte LoadingPct, byte InstallDurationPct) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataArrayCreator dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_WIFI_FW_UPGRADE_STATUS, TelegramType);
            // The order of the Add calls defines the wire layout, so changing it on one side alone
            // breaks decoding on the other.
            dataArray.AddBool(UpgradeDone);
            this.UpgradeDone = UpgradeDone;

            // Each percentage is a single byte, so values from 0 to 255 pass through with no range
            // check here.
            dataArray.AddByte(LoadingPct);
            this.LoadingPct = LoadingPct;

            dataArray.AddByte(InstallDurationPct);
            this.InstallDurationPct = InstallDurationPct;

            DataBytes = dataArray.DataBytes;

            // Runs only after all three fields are in DataBytes.
            CreateMessage();
        }

        /// <summary>Initializes a new instance of the <see cref="GetWifiFwUpgradeStatusResponse"/> class for message parsing</summary>
        public GetWifiFwUpgradeStatusResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataBytes = dataBytes as List<byte>;
            DataArrayConsumer dataArray = new DataArrayConsumer(DataBytes, TelegramType);
            // The three Get calls must stay in the AddBool, AddByte, AddByte order used when
            // creating.
            UpgradeDone = dataArray.GetBool();

            LoadingPct = dataArray.GetByte();

            InstallDurationPct = dataArray.GetByte();
        }
        #endregion

        #region properties

        public bool UpgradeDone { get; }

        public byte LoadingPct { get; }

        public byte InstallDurationPct { get; }

        #endregion

        #region Logging
        /// <summary>Implicitly converts the value of this instance to a <see cref="System.String" />.</summary>
        public override string ToString()
        {
            // For example, UpgradeDone false, LoadingPct 40 and InstallDurationPct 0 append
            // "UpgradeDone: False, LoadingPct: 40, InstallDurationPct: 0" after the base text.
            return base.ToString() + ", " + $"UpgradeDone: {UpgradeDone}, " + $"LoadingPct: {LoadingPct}, " + $"InstallDurationPct: {InstallDurationPct}";
        }
        #endregion
    }
}
