using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
  public class RebootMessage : RequestMessage
  {
    protected override int DefaultAttempts { get { return 3; } }
    protected override int DefaultTimeMs { get { return 1000; } }
    protected override Type DefaultResponse { get { return typeof(RebootResponse); } }

    /// <summary>
    /// Initializes a new RebootMessage
    /// </summary>
    /// <param name="destinationAddress">Destination address</param>
    public RebootMessage(DestinationAddress destinationAddress) : base(destinationAddress)
    {
      TelegramType = TelegramType.MpcRequest;
      var dataCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_REBOOT, TelegramType);

      DataBytes = dataCreator.DataBytes;
      CreateMessage();
    }


    /// <summary>
    /// Initializes a new RebootMessage
    /// </summary>
    /// <param name="destinationAddress">Destination address</param>
    /// <param name="sourceAddress">Source address</param>
    /// <param name="dataBytes">The payload of the message</param>
    public RebootMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
    {
      TelegramType = TelegramType.MpcRequest;
      DataBytes = dataBytes as List<byte>;
    }

    public override string ToString()
    {
      return
        base.ToString() ?? "";
    }
  }
}
