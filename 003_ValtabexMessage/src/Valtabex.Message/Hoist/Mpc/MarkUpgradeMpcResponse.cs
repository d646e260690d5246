using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
  public class MarkUpgradeMpcResponse : Message
  {
    /// <summary>
    /// Initializes a new MarkUpgradeMpcResponse
    /// </summary>
    /// <param name="destinationAddress">Destination address</param>
    /// <param name="sourceAddress">Source address</param>
    public MarkUpgradeMpcResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
    {
      TelegramType = TelegramType.MpcResponse;
      var dataCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_MARK_UPGRADE_MPC, TelegramType);

      DataBytes = dataCreator.DataBytes;
      CreateMessage();
    }


    /// <summary>
    /// Initializes a new MarkUpgradeMpcResponse
    /// </summary>
    /// <param name="destinationAddress">Destination address</param>
    /// <param name="sourceAddress">Source address</param>
    /// <param name="dataBytes">The payload of the message</param>
    public MarkUpgradeMpcResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
    {
      TelegramType = TelegramType.MpcResponse;
      DataBytes = dataBytes as List<byte>;
    }

    public override string ToString()
    {
      return
        base.ToString() ?? "";
    }
  }
}
