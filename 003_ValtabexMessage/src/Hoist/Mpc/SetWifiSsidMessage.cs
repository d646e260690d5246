/*
 * Builds and parses the MPC request that sets the Wi-Fi SSID. It carries two bytes named Number
 * and Quantity, followed by a string of at most 21 characters. The building constructor checks the
 * string length before writing the string and then calls CreateMessage. The parsing constructor
 * reads the same three fields back in the same order.
 */
namespace Valtabex.Message.Hoist.Mpc
{
    using Valtabex.Message.Enums;
    using Valtabex.Message.HoistParser;
    using System.Collections.Generic;

    public class SetWifiSsidMessage : RequestMessage
    {
		/// <summary>
		/// Shared by the length check when building and by the GetString call when parsing, so both
		/// sides use the same 21-character limit.
		/// </summary>
		private const int BufferMaxLength = 21;

		protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override System.Type DefaultResponse => typeof(SetWifiSsidResponse);

		public SetWifiSsidMessage(DestinationAddress destinationAddress,
            byte Number,
            byte Quantity,
            string Buffer)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            DataArrayCreator dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_WIFI_SSID, TelegramType);

            dataArray.AddByte(Number);
            this.Number = Number;
            dataArray.AddByte(Quantity);
            this.Quantity = Quantity;

			// For example, a 22-character string throws here, while a string of exactly 21
			// characters is written. A null string throws at the Length access before this check
			// can run.
			if (Buffer.Length > BufferMaxLength)
			{
				throw new System.ArgumentException("Max string length is " + BufferMaxLength.ToString() + " and the parameter string is " + Buffer.Length.ToString());
			}

			dataArray.AddString(Buffer);
            this.Buffer = Buffer;

            DataBytes = dataArray.DataBytes;

            CreateMessage();
        }

        public SetWifiSsidMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer dataArray = new DataArrayConsumer(DataBytes, TelegramType);

            Number = dataArray.GetByte();
            Quantity = dataArray.GetByte();
			// Read last because the string follows the two bytes in the payload.
			Buffer = dataArray.GetString(BufferMaxLength);
		}

        public byte Number { get; }
        public byte Quantity { get; }
        public string Buffer { get; }

        public override string ToString()
        {
            return base.ToString() + ", " +
                $"Number: {Number}, " +
                $"Quantity: {Quantity}, " +
                $"Buffer: " + Buffer;
        }
    }
}
