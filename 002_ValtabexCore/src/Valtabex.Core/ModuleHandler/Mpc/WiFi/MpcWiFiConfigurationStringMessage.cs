/*
 * Builds an MPC request telegram whose payload is a number byte, then an optional quantity byte,
 * then an optional string of at most 21 characters, in that order. The same type is named as the
 * expected response, with a 1000 ms timeout and 3 attempts.
 */
using System;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.HoistParser;

namespace Valtabex.Core.ModuleHandler.Mpc.WiFi
{
  internal class MpcWiFiConfigurationStringMessage : RequestMessage
  {
    private const int BufferMaxLength = 21;

    protected override Type DefaultResponse => typeof(MpcWiFiConfigurationStringMessage);

    protected override int DefaultTimeMs => 1000;

    protected override int DefaultAttempts => 3;

    public byte Number { get; set; }

    public byte Quantity { get; set; }

    public string Buffer { get; set; }

    public MpcWiFiConfigurationStringMessage(
      DestinationAddress address,
      MessageType messageType,
      byte number,
      byte? quantity = null,
      string buffer = null) : base(address)
    {
      TelegramType = TelegramType.MpcRequest;
      DataArrayCreator messageData = new DataArrayCreator(messageType, TelegramType);
      messageData.AddByte(number);
      Number = number;
      // Quantity is appended only when supplied. Otherwise the property stays 0 and any buffer
      // follows the number byte directly.
      if (quantity.HasValue)
      {
        messageData.AddByte((byte)quantity);
        Quantity = (byte)quantity;
      }
      if (buffer != null)
      {
        // A longer string is rejected before it is appended. AddString is always given 21 as its
        // length, not the string's own length.
        if (buffer.Length > BufferMaxLength)
        {
          throw new ArgumentException($"Max string length is {BufferMaxLength} and the parameter string is {buffer.Length}");
        }
        messageData.AddString(buffer, BufferMaxLength);
        Buffer = buffer;
      }
      // The payload is assigned to DataBytes before CreateMessage runs last.
      DataBytes = messageData.DataBytes;

      CreateMessage();
    }
  }
}
