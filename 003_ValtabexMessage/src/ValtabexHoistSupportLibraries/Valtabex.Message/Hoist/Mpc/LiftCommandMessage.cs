/*
 * Carries an MPC request of type MPC_MESSAGE_LIFT_COMMAND with a requested LiftState and a
 * FastStop flag, paired with LiftCommandResponse. The value constructor writes the state as one
 * byte, then the flag as a bool, and calls CreateMessage. The payload constructor reads byte then
 * bool, in that order, into the read-only properties.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
  public class LiftCommandMessage : RequestMessage
  {
    protected override int DefaultAttempts { get { return 3; } }
    protected override int DefaultTimeMs { get { return 1000; } }
    protected override Type DefaultResponse { get { return typeof(LiftCommandResponse); } }

    /// <summary>
    /// Initializes a new LiftCommandMessage
    /// </summary>
    /// <param name="destinationAddress">Destination address</param>
    public LiftCommandMessage(DestinationAddress destinationAddress, LiftState RequestedLiftState, bool FastStop) : base(destinationAddress)
    {
      TelegramType = TelegramType.MpcRequest;
      var dataCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_LIFT_COMMAND, TelegramType);
      // RequestedLiftState must fit in one byte, since it is cast to byte before AddByte.
      dataCreator.AddByte((byte)RequestedLiftState);
      this.RequestedLiftState = RequestedLiftState;
      dataCreator.AddBool(FastStop);
      this.FastStop = FastStop;

      DataBytes = dataCreator.DataBytes;
      CreateMessage();
    }


    /// <summary>
    /// Initializes a new LiftCommandMessage
    /// </summary>
    /// <param name="destinationAddress">Destination address</param>
    /// <param name="sourceAddress">Source address</param>
    /// <param name="dataBytes">The payload of the message</param>
    public LiftCommandMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
    {
      TelegramType = TelegramType.MpcRequest;
      DataBytes = dataBytes as List<byte>;
      var dataConsumer = new DataArrayConsumer(DataBytes, TelegramType);
      // The byte becomes a LiftState without a range check, so a value with no named member still
      // lands in RequestedLiftState. FastStop is read only after it.
      RequestedLiftState = (LiftState)dataConsumer.GetByte();
      FastStop = dataConsumer.GetBool();
    }

    public LiftState RequestedLiftState { get; }

    public bool FastStop { get; }

    public override string ToString()
    {
      return
        base.ToString() + ", " +
        $"RequestedLiftState: {RequestedLiftState}, " +
        $"FastStop: {FastStop}";
    }
  }
}
