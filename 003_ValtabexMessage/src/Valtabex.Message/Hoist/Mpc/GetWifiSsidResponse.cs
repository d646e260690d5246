/*
 * Carries an SSID answer: a Number byte, a Quantity byte and a Buffer string that must be exactly
 * 21 characters long. The building constructor validates and encodes them before CreateMessage,
 * and the parsing constructor reads them back in the same order.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
	public class GetWifiSsidResponse : Message
	{
		/// <summary>
		/// Serves as both the required Buffer length and the length the parser reads.
		/// </summary>
		private const int BufferMaxLength = 21;

		public GetWifiSsidResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte Number, byte Quantity, string Buffer) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.MpcResponse;

			var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_WIFI_SSID, TelegramType);

			dataArrayCreator.AddByte(Number);
			this.Number = Number;

			dataArrayCreator.AddByte(Quantity);
			this.Quantity = Quantity;

			// For example, a 10-character SSID throws ArgumentException here. Only a string of
			// exactly 21 characters is accepted.
			if (Buffer.Length != BufferMaxLength)
			{
				throw new ArgumentException($"Buffer has length of { Buffer.Length }, the expected length is { BufferMaxLength }");
			}

			dataArrayCreator.AddString(Buffer);
			this.Buffer = Buffer;

			DataBytes = dataArrayCreator.DataBytes;
			CreateMessage();
		}

		public GetWifiSsidResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.MpcResponse;
			DataBytes = dataBytes as List<byte>;

			var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);

			Number = dataArrayConsumer.GetByte();
			Quantity = dataArrayConsumer.GetByte();
			// Reading exactly BufferMaxLength keeps the string read in step with the fixed-size
			// field written by the other constructor.
			Buffer = dataArrayConsumer.GetString(BufferMaxLength);
		}

		public byte Number { get; }
		public byte Quantity { get; }
		public string Buffer { get; }

		public override string ToString()
		{
			return base.ToString() + ", " +
				$"Number: {Number}, " +
				$"Quantity: {Quantity}, " +
				"Buffer: " + Buffer;
		}
	}
}
