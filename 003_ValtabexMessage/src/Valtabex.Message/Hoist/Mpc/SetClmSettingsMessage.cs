/*
 * Carries an MPC request of type MPC_MESSAGE_SET_CLM_SETTINGS with an Enabled flag and a 32-bit
 * ExpirationDate, paired with SetClmSettingsResponse. The value constructor encodes the bool, then
 * the double word, and calls CreateMessage. The payload constructor decodes them in that same
 * order.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
  public class SetClmSettingsMessage : RequestMessage
  {
    protected override int DefaultAttempts { get { return 3; } }
    protected override int DefaultTimeMs { get { return 1000; } }
    protected override Type DefaultResponse { get { return typeof(SetClmSettingsResponse); } }

    /// <summary>
    /// Initializes a new SetClmSettingsMessage
    /// </summary>
    /// <param name="destinationAddress">Destination address</param>
    public SetClmSettingsMessage(DestinationAddress destinationAddress, bool Enabled, UInt32 ExpirationDate) : base(destinationAddress)
    {
      TelegramType = TelegramType.MpcRequest;
      var dataCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_CLM_SETTINGS, TelegramType);
      // The bool comes before the double word, and the parsing constructor reads GetBool then
      // GetDoubleWord. Changing the order here would make it misread both values.
      dataCreator.AddBool(Enabled);
      this.Enabled = Enabled;
      dataCreator.AddDoubleWord(ExpirationDate);
      this.ExpirationDate = ExpirationDate;

      DataBytes = dataCreator.DataBytes;
      CreateMessage();
    }


    /// <summary>
    /// Initializes a new SetClmSettingsMessage
    /// </summary>
    /// <param name="destinationAddress">Destination address</param>
    /// <param name="sourceAddress">Source address</param>
    /// <param name="dataBytes">The payload of the message</param>
    public SetClmSettingsMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
    {
      TelegramType = TelegramType.MpcRequest;
      DataBytes = dataBytes as List<byte>;
      var dataConsumer = new DataArrayConsumer(DataBytes, TelegramType);
      Enabled = dataConsumer.GetBool();
      // ExpirationDate is kept as the raw UInt32 read from the payload, with no conversion to a
      // date type.
      ExpirationDate = dataConsumer.GetDoubleWord();
    }

    public bool Enabled { get; }

    public UInt32 ExpirationDate { get; }

    /// <summary>
    /// Appends Enabled and the raw ExpirationDate number after the base text.
    /// </summary>
    public override string ToString()
    {
      return
        base.ToString() + ", " +
        $"Enabled: {Enabled}, " +
        $"ExpirationDate: {ExpirationDate}";
    }
  }
}
