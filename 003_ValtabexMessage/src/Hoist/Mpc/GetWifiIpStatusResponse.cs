using Valtabex.Message.Enums;
using Valtabex.Message.Hoist.HelperClasses;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    /// <summary>
    /// Carries the same WifiIpSettings payload as GetWifiIpSettingsResponse. Here, only
    /// MPC_MESSAGE_GET_WIFI_IP_STATUS tells the two apart.
    /// </summary>
    public class GetWifiIpStatusResponse : Message
    {
        #region Communication
        /// <summary>Initializes a new instance of the <see cref="GetWifiIpStatusResponse"/> class for message creation</summary>
        public GetWifiIpStatusResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, Valtabex.Message.Hoist.HelperClasses.WifiIpSettings Ip) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataArrayCreator dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_WIFI_IP_STATUS, TelegramType);
            // A null Ip throws NullReferenceException here, before any setting bytes are added.
            Ip.AddClassBytes(dataArray);
            this.Ip = Ip;

            DataBytes = dataArray.DataBytes;

            CreateMessage();
        }

        /// <summary>Initializes a new instance of the <see cref="GetWifiIpStatusResponse"/> class for message parsing</summary>
        public GetWifiIpStatusResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            // The as cast gives null unless dataBytes is a List<byte>.
            DataBytes = dataBytes as List<byte>;
            DataArrayConsumer dataArray = new DataArrayConsumer(DataBytes, TelegramType);
            // This must read the same layout that AddClassBytes writes.
            Ip = new Valtabex.Message.Hoist.HelperClasses.WifiIpSettings(dataArray);
        }
        #endregion

        #region properties

        public Valtabex.Message.Hoist.HelperClasses.WifiIpSettings Ip { get; }

        #endregion

        #region Logging
        /// <summary>Implicitly converts the value of this instance to a <see cref="System.String" />.</summary>
        public override string ToString()
        {
            return base.ToString() + ", " + $"Ip: {Ip}";
        }
        #endregion
    }
}
