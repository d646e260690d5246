/*
 * Builds or parses the MPC request for the firmware upgrade status, under type code 0x32CB, with
 * no fields of its own. The overrides give the RequestMessage base 3 as DefaultAttempts, 1000
 * (0x3E8) as DefaultTimeMs and GetMdFwUpgradeStatusResponse as the expected response type.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetMdFwUpgradeStatusMessage : RequestMessage
    {
        public GetMdFwUpgradeStatusMessage (DestinationAddress destinationAddress) : base (destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            // No Add calls follow, so the payload holds only what the creator makes from the type
            // code.
            DataArrayCreator dc = new DataArrayCreator ((MessageType) 0x32CB, TelegramType);

            base.DataBytes = dc.DataBytes;
            CreateMessage ();
        }

        public GetMdFwUpgradeStatusMessage (DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable <byte> dataBytes)
            : base (destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            // With no fields, nothing is read; the received bytes are only kept.
            base.DataBytes = dataBytes as List <byte>;
        }

        /// <summary>
        /// If the base returns null, this returns an empty string instead.
        /// </summary>
        public override string ToString () => base.ToString () ?? "";

        protected override int DefaultAttempts => 0x03;

        protected override int DefaultTimeMs => 0x3E8;

        protected override System.Type DefaultResponse => typeof (GetMdFwUpgradeStatusResponse);
    }
}
