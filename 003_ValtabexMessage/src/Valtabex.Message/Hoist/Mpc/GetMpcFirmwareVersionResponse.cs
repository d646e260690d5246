/*
 * Carries two firmware versions, application first and boot second, each encoded by
 * FirmwareVersion itself. The value constructor has each FirmwareVersion append its own bytes to
 * the shared DataArrayCreator, then calls CreateMessage. The byte constructor builds both
 * FirmwareVersion objects from one DataArrayConsumer, so the second continues reading where the
 * first stopped.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Hoist.HelperClasses;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetMpcFirmwareVersionResponse : Message
    {
        #region Constructors
        public GetMpcFirmwareVersionResponse(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, FirmwareVersion AppFwVersion, FirmwareVersion BootFwVersion) : base(destinationAddress, sourceAddress)
        {
			TelegramType = TelegramType.MpcResponse;

            var DataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_MPC_FIRMWARE_VERSION, TelegramType);
            // The order is application, then boot, matching the two reads in the byte constructor.
            AppFwVersion.AddClassBytes(DataArrayCreator);
			this.AppFwVersion = AppFwVersion;
			BootFwVersion.AddClassBytes(DataArrayCreator);
			this.BootFwVersion = BootFwVersion;



            DataBytes = DataArrayCreator.DataBytes;
            CreateMessage();
        }

        public GetMpcFirmwareVersionResponse(Enums.DestinationAddress destinationAddress, Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as System.Collections.Generic.List<byte>;

            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Both versions share one consumer, so reading boot first would put the application
            // bytes into BootFwVersion.
            this.AppFwVersion = new FirmwareVersion(dataArrayConsumer);
            this.BootFwVersion = new FirmwareVersion(dataArrayConsumer);
        }
        #endregion

        #region Public properties
        public FirmwareVersion AppFwVersion { get; }

		public FirmwareVersion BootFwVersion { get; }

		#endregion

		#region Public methods
		public override string ToString()
        {
			return $"{base.ToString()}, " +
				$"{nameof(AppFwVersion)}: {AppFwVersion}, " +
				$"{nameof(BootFwVersion)}: {BootFwVersion}";
        }
		#endregion
	}
}
