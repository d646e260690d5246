/*
 * Builds the MPC request for MessageType.MPC_MESSAGE_MARK_UPGRADE_MPC, which has no fields of its
 * own. One constructor encodes only the message and telegram type through DataArrayCreator and
 * then calls CreateMessage. The other takes an already received payload as DataBytes.
 * MarkUpgradeMpcResponse is named as the reply type paired with this request.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
  public class MarkUpgradeMpcMessage : RequestMessage
  {
    /// <summary>
    /// These overrides give this request an attempt count of 3, a time of 1000 ms and
    /// MarkUpgradeMpcResponse as its reply type.
    /// </summary>
    protected override int DefaultAttempts { get { return 3; } }
    protected override int DefaultTimeMs { get { return 1000; } }
    protected override Type DefaultResponse { get { return typeof(MarkUpgradeMpcResponse); } }

    /// <summary>
    /// Initializes a new MarkUpgradeMpcMessage
    /// </summary>
    /// <param name="destinationAddress">Destination address</param>
    public MarkUpgradeMpcMessage(DestinationAddress destinationAddress) : base(destinationAddress)
    {
      TelegramType = TelegramType.MpcRequest;
      var dataCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_MARK_UPGRADE_MPC, TelegramType);

      DataBytes = dataCreator.DataBytes;
      CreateMessage();
    }


    /// <summary>
    /// Initializes a new MarkUpgradeMpcMessage
    /// </summary>
    /// <param name="destinationAddress">Destination address</param>
    /// <param name="sourceAddress">Source address</param>
    /// <param name="dataBytes">The payload of the message</param>
    public MarkUpgradeMpcMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
    {
      TelegramType = TelegramType.MpcRequest;
      DataBytes = dataBytes as List<byte>;
    }

    /// <summary>
    /// With no fields to append, this falls back to an empty string when the base text is null.
    /// </summary>
    public override string ToString()
    {
      return
        base.ToString() ?? "";
    }
  }
}
