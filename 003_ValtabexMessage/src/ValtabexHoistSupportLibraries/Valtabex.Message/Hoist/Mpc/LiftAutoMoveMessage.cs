/*
 * Carries an MPC request of type MPC_MESSAGE_LIFT_AUTO_MOVE with a LiftAutoMove mode and a target
 * position in a word, paired with LiftAutoMoveResponse. The value constructor writes the mode as
 * one byte and the position as one word, then calls CreateMessage. The payload constructor reads
 * them back in the same order into read-only properties.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
  public class LiftAutoMoveMessage : RequestMessage
  {
    protected override int DefaultAttempts { get { return 3; } }
    protected override int DefaultTimeMs { get { return 1000; } }
    protected override Type DefaultResponse { get { return typeof(LiftAutoMoveResponse); } }

    /// <summary>
    /// Initializes a new LiftAutoMoveMessage
    /// </summary>
    /// <param name="destinationAddress">Destination address</param>
    public LiftAutoMoveMessage(DestinationAddress destinationAddress, LiftAutoMove Mode, UInt16 TargetPositionMm) : base(destinationAddress)
    {
      TelegramType = TelegramType.MpcRequest;
      var dataCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_LIFT_AUTO_MOVE, TelegramType);
      // The mode occupies a single byte, so only enum values 0 to 255 pass through the byte cast
      // unchanged.
      dataCreator.AddByte((byte)Mode);
      this.Mode = Mode;
      dataCreator.AddWord(TargetPositionMm);
      this.TargetPositionMm = TargetPositionMm;

      DataBytes = dataCreator.DataBytes;
      CreateMessage();
    }


    /// <summary>
    /// Initializes a new LiftAutoMoveMessage
    /// </summary>
    /// <param name="destinationAddress">Destination address</param>
    /// <param name="sourceAddress">Source address</param>
    /// <param name="dataBytes">The payload of the message</param>
    public LiftAutoMoveMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
    {
      TelegramType = TelegramType.MpcRequest;
      DataBytes = dataBytes as List<byte>;
      var dataConsumer = new DataArrayConsumer(DataBytes, TelegramType);
      // Casting the byte to LiftAutoMove does not check it against the enum's members. An unknown
      // value is kept as is, and ToString prints it as a number.
      Mode = (LiftAutoMove)dataConsumer.GetByte();
      TargetPositionMm = dataConsumer.GetWord();
    }

    public LiftAutoMove Mode { get; }

    public UInt16 TargetPositionMm { get; }

    public override string ToString()
    {
      return
        base.ToString() + ", " +
        $"Mode: {Mode}, " +
        $"TargetPositionMm: {TargetPositionMm}";
    }
  }
}
