/*
 * Carries nine UInt16 battery settings in an MPC request of type MPC_MESSAGE_SET_BATTERY_SETTINGS,
 * paired with SetBatterySettingsResponse. The value constructor appends each setting as a word
 * through DataArrayCreator, keeps it in a read-only property and finally calls CreateMessage. The
 * payload constructor reads the words back with DataArrayConsumer. Only the call order fixes the
 * layout, so both constructors must list the nine fields in the same sequence.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
  public class SetBatterySettingsMessage : RequestMessage
  {
    /// <summary>
    /// As in the other MPC requests here, this gives an attempt count of 3 and a time of 1000 ms,
    /// and DefaultResponse pairs the request with SetBatterySettingsResponse.
    /// </summary>
    protected override int DefaultAttempts { get { return 3; } }
    protected override int DefaultTimeMs { get { return 1000; } }
    protected override Type DefaultResponse { get { return typeof(SetBatterySettingsResponse); } }

    /// <summary>
    /// Initializes a new SetBatterySettingsMessage
    /// </summary>
    /// <param name="destinationAddress">Destination address</param>
    public SetBatterySettingsMessage(DestinationAddress destinationAddress, UInt16 LevelCharged, UInt16 LevelLow, UInt16 LevelCriticalUnloaded, UInt16 LevelCriticalLoaded, UInt16 LevelHypercritical, UInt16 ResistanceMilliohm, UInt16 SurgeTimeMs, UInt16 DeadTimeMs, UInt16 LevelLowTrainer) : base(destinationAddress)
    {
      TelegramType = TelegramType.MpcRequest;
      var dataCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_BATTERY_SETTINGS, TelegramType);
      // Each parameter is appended as one word and then copied to its property, so the payload
      // holds the values in parameter order, from LevelCharged first to LevelLowTrainer ninth.
      // Inserting or moving a field here shifts every later word.
      dataCreator.AddWord(LevelCharged);
      this.LevelCharged = LevelCharged;
      dataCreator.AddWord(LevelLow);
      this.LevelLow = LevelLow;
      dataCreator.AddWord(LevelCriticalUnloaded);
      this.LevelCriticalUnloaded = LevelCriticalUnloaded;
      dataCreator.AddWord(LevelCriticalLoaded);
      this.LevelCriticalLoaded = LevelCriticalLoaded;
      dataCreator.AddWord(LevelHypercritical);
      this.LevelHypercritical = LevelHypercritical;
      dataCreator.AddWord(ResistanceMilliohm);
      this.ResistanceMilliohm = ResistanceMilliohm;
      dataCreator.AddWord(SurgeTimeMs);
      this.SurgeTimeMs = SurgeTimeMs;
      dataCreator.AddWord(DeadTimeMs);
      this.DeadTimeMs = DeadTimeMs;
      dataCreator.AddWord(LevelLowTrainer);
      this.LevelLowTrainer = LevelLowTrainer;

      // DataBytes is taken from the creator only after the ninth word, and then CreateMessage is
      // called. The decoding constructor below does not call it.
      DataBytes = dataCreator.DataBytes;
      CreateMessage();
    }


    /// <summary>
    /// Initializes a new SetBatterySettingsMessage
    /// </summary>
    /// <param name="destinationAddress">Destination address</param>
    /// <param name="sourceAddress">Source address</param>
    /// <param name="dataBytes">The payload of the message</param>
    public SetBatterySettingsMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
    {
      TelegramType = TelegramType.MpcRequest;
      DataBytes = dataBytes as List<byte>;
      // The consumer hands out words in payload order, so these nine GetWord calls must mirror the
      // AddWord order above. For example, swapping LevelLow and LevelCriticalUnloaded here would
      // put each value into the other's property.
      var dataConsumer = new DataArrayConsumer(DataBytes, TelegramType);
      LevelCharged = dataConsumer.GetWord();
      LevelLow = dataConsumer.GetWord();
      LevelCriticalUnloaded = dataConsumer.GetWord();
      LevelCriticalLoaded = dataConsumer.GetWord();
      LevelHypercritical = dataConsumer.GetWord();
      ResistanceMilliohm = dataConsumer.GetWord();
      SurgeTimeMs = dataConsumer.GetWord();
      DeadTimeMs = dataConsumer.GetWord();
      LevelLowTrainer = dataConsumer.GetWord();
    }

    public UInt16 LevelCharged { get; }

    public UInt16 LevelLow { get; }

    public UInt16 LevelCriticalUnloaded { get; }

    public UInt16 LevelCriticalLoaded { get; }

    public UInt16 LevelHypercritical { get; }

    public UInt16 ResistanceMilliohm { get; }

    public UInt16 SurgeTimeMs { get; }

    public UInt16 DeadTimeMs { get; }

    public UInt16 LevelLowTrainer { get; }

    /// <summary>
    /// Appends every setting after the base text as "Name: value" pairs separated by ", ". For
    /// example, with LevelCharged 1200 the text gains "LevelCharged: 1200, ".
    /// </summary>
    public override string ToString()
    {
      return
        base.ToString() + ", " +
        $"LevelCharged: {LevelCharged}, " +
        $"LevelLow: {LevelLow}, " +
        $"LevelCriticalUnloaded: {LevelCriticalUnloaded}, " +
        $"LevelCriticalLoaded: {LevelCriticalLoaded}, " +
        $"LevelHypercritical: {LevelHypercritical}, " +
        $"ResistanceMilliohm: {ResistanceMilliohm}, " +
        $"SurgeTimeMs: {SurgeTimeMs}, " +
        $"DeadTimeMs: {DeadTimeMs}, " +
        $"LevelLowTrainer: {LevelLowTrainer}";
    }
  }
}
