/*
 * Carries the MPC response of type MPC_MESSAGE_SET_CHARGER_SETTINGS with four bool flags about
 * charger warnings and standby. Built from values, it appends the flags through DataArrayCreator,
 * stores them in read-only properties and calls CreateMessage. Built from a received payload, it
 * reads the flags back with DataArrayConsumer in the same order.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
  /// <summary>
  /// As a response it derives from Message rather than RequestMessage, so it declares no attempt,
  /// time or reply-type defaults. Both constructors pass the source address on to the base.
  /// </summary>
  public class SetChargerSettingsResponse : Message
  {
    /// <summary>
    /// Initializes a new SetChargerSettingsResponse
    /// </summary>
    /// <param name="destinationAddress">Destination address</param>
    /// <param name="sourceAddress">Source address</param>
    public SetChargerSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, bool SuppressWarningChargerOff, bool SuppressWarningChargerOn, bool SuppressWarningChargerOffBuzzer, bool StandbyOnChargerOn) : base(destinationAddress, sourceAddress)
    {
      TelegramType = TelegramType.MpcResponse;
      var dataCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_CHARGER_SETTINGS, TelegramType);
      // The flags are written in a fixed order: SuppressWarningChargerOff,
      // SuppressWarningChargerOn, SuppressWarningChargerOffBuzzer, StandbyOnChargerOn. The
      // decoding constructor depends on that order.
      dataCreator.AddBool(SuppressWarningChargerOff);
      this.SuppressWarningChargerOff = SuppressWarningChargerOff;
      dataCreator.AddBool(SuppressWarningChargerOn);
      this.SuppressWarningChargerOn = SuppressWarningChargerOn;
      dataCreator.AddBool(SuppressWarningChargerOffBuzzer);
      this.SuppressWarningChargerOffBuzzer = SuppressWarningChargerOffBuzzer;
      dataCreator.AddBool(StandbyOnChargerOn);
      this.StandbyOnChargerOn = StandbyOnChargerOn;

      DataBytes = dataCreator.DataBytes;
      CreateMessage();
    }


    /// <summary>
    /// Initializes a new SetChargerSettingsResponse
    /// </summary>
    /// <param name="destinationAddress">Destination address</param>
    /// <param name="sourceAddress">Source address</param>
    /// <param name="dataBytes">The payload of the message</param>
    public SetChargerSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
    {
      TelegramType = TelegramType.MpcResponse;
      DataBytes = dataBytes as List<byte>;
      // GetBool is called four times in the order the flags were added. Reading them in any other
      // order would mix up the suppression flags.
      var dataConsumer = new DataArrayConsumer(DataBytes, TelegramType);
      SuppressWarningChargerOff = dataConsumer.GetBool();
      SuppressWarningChargerOn = dataConsumer.GetBool();
      SuppressWarningChargerOffBuzzer = dataConsumer.GetBool();
      StandbyOnChargerOn = dataConsumer.GetBool();
    }

    public bool SuppressWarningChargerOff { get; }

    public bool SuppressWarningChargerOn { get; }

    public bool SuppressWarningChargerOffBuzzer { get; }

    public bool StandbyOnChargerOn { get; }

    /// <summary>
    /// Lists each flag as True or False after the base text, ending with for example
    /// "StandbyOnChargerOn: True".
    /// </summary>
    public override string ToString()
    {
      return
        base.ToString() + ", " +
        $"SuppressWarningChargerOff: {SuppressWarningChargerOff}, " +
        $"SuppressWarningChargerOn: {SuppressWarningChargerOn}, " +
        $"SuppressWarningChargerOffBuzzer: {SuppressWarningChargerOffBuzzer}, " +
        $"StandbyOnChargerOn: {StandbyOnChargerOn}";
    }
  }
}
