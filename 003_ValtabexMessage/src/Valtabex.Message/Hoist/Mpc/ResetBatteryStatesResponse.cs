using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
  public class ResetBatteryStatesResponse : Message
  {
    /// <summary>
    /// Initializes a new ResetBatteryStatesResponse
    /// </summary>
    /// <param name="destinationAddress">Destination address</param>
    /// <param name="sourceAddress">Source address</param>
    public ResetBatteryStatesResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
    {
      TelegramType = TelegramType.MpcResponse;
      var dataCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_RESET_BATTERY_STATES, TelegramType);

      DataBytes = dataCreator.DataBytes;
      CreateMessage();
    }


    /// <summary>
    /// Initializes a new ResetBatteryStatesResponse
    /// </summary>
    /// <param name="destinationAddress">Destination address</param>
    /// <param name="sourceAddress">Source address</param>
    /// <param name="dataBytes">The payload of the message</param>
    public ResetBatteryStatesResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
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
