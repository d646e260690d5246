/*
 * Carries the MPC response of type MPC_MESSAGE_LIFT_AUTO_MOVE, whose only field is the Accepted
 * flag. Built from a value, it writes the flag as a bool and calls CreateMessage. Built from a
 * received payload, it reads that same single bool back through DataArrayConsumer.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
  public class LiftAutoMoveResponse : Message
  {
    /// <summary>
    /// Initializes a new LiftAutoMoveResponse
    /// </summary>
    /// <param name="destinationAddress">Destination address</param>
    /// <param name="sourceAddress">Source address</param>
    public LiftAutoMoveResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, bool Accepted) : base(destinationAddress, sourceAddress)
    {
      TelegramType = TelegramType.MpcResponse;
      var dataCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_LIFT_AUTO_MOVE, TelegramType);
      // This single bool is the last thing written here and the first thing GetBool reads in the
      // decoding constructor.
      dataCreator.AddBool(Accepted);
      this.Accepted = Accepted;

      DataBytes = dataCreator.DataBytes;
      CreateMessage();
    }


    /// <summary>
    /// Initializes a new LiftAutoMoveResponse
    /// </summary>
    /// <param name="destinationAddress">Destination address</param>
    /// <param name="sourceAddress">Source address</param>
    /// <param name="dataBytes">The payload of the message</param>
    public LiftAutoMoveResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
    {
      TelegramType = TelegramType.MpcResponse;
      DataBytes = dataBytes as List<byte>;
      var dataConsumer = new DataArrayConsumer(DataBytes, TelegramType);
      Accepted = dataConsumer.GetBool();
    }

    public bool Accepted { get; }

    /// <summary>
    /// Ends the text with "Accepted: True" or "Accepted: False" after the base text.
    /// </summary>
    public override string ToString()
    {
      return
        base.ToString() + ", " +
        $"Accepted: {Accepted}";
    }
  }
}
