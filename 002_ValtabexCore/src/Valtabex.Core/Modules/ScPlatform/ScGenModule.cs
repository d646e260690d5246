/*
 * Talks to a simple-controller module over a synchronous request/response link. Most methods build
 * one request addressed to Address, send it through the product's link, cast the reply and copy
 * its fields into a model object or dictionary. The setters mostly read the current values first,
 * replace only what the caller supplied (non-null properties or present dictionary keys), send the
 * merged values and compare the echoed reply field by field. On a mismatch they throw
 * ConfigWriteException or DataWriteException. The error-log reader walks log ids from the first
 * entry to the last, and Reboot and EnterBootloader block the calling thread for a fixed pause
 * after the device answers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Valtabex.Core.Enums;
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Exceptions;
using Valtabex.Core.Exceptions.Config;
using Valtabex.Core.ModuleHandler.Sc.Firmware;
using Valtabex.Core.Model;
using Valtabex.Core.Utils;
using Valtabex.Message.Enums;
using Valtabex.Message.Enums.Sc;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.Sc;
using Valtabex.Message.Link;
using BatteryCalibrationStep = Valtabex.Message.Enums.Sc.BatteryCalibrationStep;
using BuzzerLevel = Valtabex.Message.Enums.Sc.BuzzerLevel;
using ChargeMode = Valtabex.Message.Enums.Sc.ChargeMode;
using FirmwareMode = Valtabex.Message.Enums.Sc.FirmwareMode;
using GmProtocolGetLogMethod = Valtabex.Message.Enums.Sc.GmProtocolGetLogMethod;

namespace Valtabex.Core.Modules.ScPlatform
{
  /// <summary>
  /// Holds no mutable state beyond what Module provides; every call goes straight to the link and
  /// returns only after the reply has been received and mapped.
  /// </summary>
  public class ScGenModule : Module
  {
    /// <summary>
    /// Every request built in this class is addressed with this value, so a derived module that
    /// overrides it redirects all of these calls to another destination.
    /// </summary>
    public virtual DestinationAddress Address => DestinationAddress.SimpleController;

    /// <summary>
    /// Recasts Product.Link on each access; some methods send through Product.Link directly and
    /// others through this property, but both reach the same link object.
    /// </summary>
    public Link Link => (Link)Product.Link;

    /// <summary>
    /// Pause length used by EnterBootloader and Reboot before they return control to the caller.
    /// </summary>
    private const int REBOOT_TIME_MS = 1500;

    public void UploadFirmware(FirmwareContainer toFirmware, SuperFirmwareVersion fromFirmwareVersion, 
      FirmwareUpgradeEventHandler? firmwareUpgradeEventHandler = null)
    {
      // Adapts the uploader's plain percentage callback into FirmwareUpgradeEventArgs tagged
      // Uploading, carrying both target and source versions; when no handler is given the callback
      // still runs but reports nothing.
      var progressEventHandler = new UploadProgressEventHandler(
        delegate(double progressPercent)
        {
          firmwareUpgradeEventHandler?.Invoke(this, new FirmwareUpgradeEventArgs(this, toFirmware.Version, fromFirmwareVersion, FirmwareUpgradeStatus.Uploading, progressPercent));
        }
        );
      // Only the raw firmware image from the container is handed to the uploader; its version is
      // used solely for the progress events.
      ScFirmwareUploadHandler.Upload(toFirmware.Firmware, Link, progressEventHandler);
    }

    /// <summary>
    /// The direct cast means a reply of another type throws InvalidCastException rather than
    /// returning a default mode.
    /// </summary>
    public FirmwareMode GetFirmwareMode()
    {
        RequestMessage msg = new GetFirmwareModeMessage(Address);
        return ((GetFirmwareModeResponse)Product.Link.Send(msg)).FirmwareMode;
    }

    /// <summary>
    /// Returns true whenever the request and the pause complete; the reply is cast for its type and
    /// its contents are not inspected.
    /// </summary>
    public bool EnterBootloader()
    {
        RequestMessage msg = new EnterBootloaderMessage(Address);
        var response = (EnterBootloaderResponse)Product.Link.Send(msg);

        // Do not send any messages for 1,5s as this might cause the module to be stuck in APP mode
        Thread.Sleep(REBOOT_TIME_MS);
        // The sleep is placed before returning so that the caller's next request cannot reach the
        // module inside the reboot window.
        return true;
    }

    /// <summary>
    /// Same sequence as EnterBootloader: send, check the reply type by casting, then block for
    /// REBOOT_TIME_MS before returning true.
    /// </summary>
    public bool Reboot()
    {
        RequestMessage msg = new RebootMessage(Address);
        var response = (RebootResponse)Product.Link.Send(msg);
        // Do not send any messages for 1,5s as this might cause the module to be stuck in APP mode
        Thread.Sleep(REBOOT_TIME_MS);
        return true;
    }

    /// <summary>
    /// Fixed answer with no device query; this module always reports itself as the leader hoist.
    /// </summary>
    public override HoistRole GetHoistRole()
    {
      return HoistRole.LeaderHoist;
    }

    /// <summary>
    /// Reads the application version from the same reply that GetBootloaderVersion uses, so
    /// fetching both costs two identical round trips.
    /// </summary>
    public override SuperFirmwareVersion GetFirmwareVersion()
    {
      var response = (GetFirmwareVersionResponse)Product.Link.Send(new GetFirmwareVersionMessage(Address));

      return new SuperFirmwareVersion(response.AppFwVersion);
    }

    /// <summary>
    /// Takes BootFwVersion from the shared firmware-version reply; the application version in the
    /// same reply is discarded.
    /// </summary>
    public override SuperFirmwareVersion GetBootloaderVersion()
    {
      var response = (GetFirmwareVersionResponse)Product.Link.Send(new GetFirmwareVersionMessage(Address));

      return new SuperFirmwareVersion(response.BootFwVersion);
    }

    public override ModuleType GetModuleType()
    {
      return ModuleType.SimpleController;
    }

    /// <summary>
    /// Fire-and-forget: the reply is neither cast nor checked.
    /// </summary>
    internal void ResetBatteryStates()
    {
      this.Link.Send(new ResetBatteryStatesMessage(Address));
    }

    /// <summary>
    /// Sends a battery status request and ignores the reply; no dedicated reset message is used
    /// here.
    /// </summary>
    internal void ResetStandbyTimer()
    {
      this.Link.Send(new GetBatteryStatusMessage(Address));
    }

    /// <summary>
    /// Converts each active notification from the reply into the public notification enum, keeping
    /// the device's order; an empty reply list yields an empty result.
    /// </summary>
    internal List<MpcScNotificationPublic> GetNotificationStatus()
    {
      var message = new GetNotificationStatusMessage(Address);
      var resp = this.Link.Send(message) as GetNotificationStatusResponse;

      List<MpcScNotificationPublic> notifications = new List<MpcScNotificationPublic>();
      foreach (var notification in resp.ActiveNotifications)
      {
        notifications.Add((MpcScNotificationPublic)notification);
      }

      return notifications;
    }

    /// <summary>
    /// Two probes fix the id range first: LAST gives the newest id and FIRST the oldest; each id in
    /// between is then fetched one request at a time.
    /// </summary>
    public IReadOnlyList<ErrorLogEntry> GetAllErrorLogs(
      LogStatusEventHandler? eventHandler, CancellationToken token = default)
    {
      var resultList = new List<ErrorLogEntry>();

      // The id argument is 0 because the LAST method selects the entry by position, not by id.
      GetLogErrorMessage requestMessage = new GetLogErrorMessage(Address, 0, GmProtocolGetLogMethod.GET_LOG_METHOD_LAST);
      GetLogErrorResponse response = this.Link.Send(requestMessage) as GetLogErrorResponse;

      GetLogErrorMessage requestMessage1 = new GetLogErrorMessage(Address, 0, GmProtocolGetLogMethod.GET_LOG_METHOD_FIRST);
      GetLogErrorResponse response1 = this.Link.Send(requestMessage1) as GetLogErrorResponse;

      // An empty log is recognised only from the LAST probe; the FIRST probe's id is not examined
      // on its own.
      if (response.LogId == InvalidLogId)
      {
        return resultList;
      }

      // Inclusive count, for example first id 5 and last id 9 give 9 - 5 + 1 = 5 entries.
      var nLogsTotal = response.LogId - response1.LogId + 1;

      for (uint i = response1.LogId; i <= response.LogId; i++)
      {
        // Progress is reported before each fetch as (done, total); with ids 5..9 the calls are
        // (0,5), (1,5) up to (4,5).
        eventHandler?.Invoke((int) (i - response1.LogId), (int) nLogsTotal);
        GetLogErrorMessage message = new GetLogErrorMessage(Address, i, GmProtocolGetLogMethod.GET_LOG_METHOD_ID);
        GetLogErrorResponse resp = this.Link.Send(message) as GetLogErrorResponse;
        resultList.Add(new ErrorLogEntry(resp.LogId, UnixTimeHelper.ConvertToDateTime(resp.LogTime, false), (MpcScNotificationPublic)resp.Notification, MpcScNotificationSource.NOTIFICATION_SOURCE_SC, resp.Present));
        // Cancellation is checked after each entry is stored; when it fires,
        // OperationCanceledException is thrown and the entries gathered so far are not returned.
        token.ThrowIfCancellationRequested();
      }

      return resultList;
    }

    /// <summary>
    /// Sent as the PIN argument of the delete request in ClearAllErrorLogs.
    /// </summary>
    private const uint ClearLogsPin = 1234321;

    /// <summary>
    /// Deletes and then verifies: the log counts as cleared only if a following LAST probe reports
    /// InvalidLogId. The exception carries the delete request and reply, not the probe.
    /// </summary>
    public void ClearAllErrorLogs()
    {
      DeleteLogsErrorMessage requestMessage = new DeleteLogsErrorMessage(Address, ClearLogsPin);
      DeleteLogsErrorResponse response = this.Link.Send(requestMessage) as DeleteLogsErrorResponse;
      GetLogErrorMessage requestMessage1 = new GetLogErrorMessage(Address, 0, GmProtocolGetLogMethod.GET_LOG_METHOD_LAST);
      GetLogErrorResponse response1 = this.Link.Send(requestMessage1) as GetLogErrorResponse;

      if (response1.LogId != InvalidLogId)
      {
        throw new DataWriteException(requestMessage, response);
      }
    }

    /// <summary>
    /// Log id value that GetAllErrorLogs and ClearAllErrorLogs treat as "no entry"; it is every bit
    /// set in a uint.
    /// </summary>
    private const uint InvalidLogId = 0xffffffff;

    /// <summary>
    /// Fetches one entry by id and tags it with the simple-controller notification source; the
    /// timestamp is converted from the reply's Unix time field.
    /// </summary>
    internal ErrorLogEntry GetErrorLog(uint logId)
    {
      GetLogErrorMessage message = new GetLogErrorMessage(Address, logId, GmProtocolGetLogMethod.GET_LOG_METHOD_ID);
      GetLogErrorResponse resp = this.Link.Send(message) as GetLogErrorResponse;
      return new ErrorLogEntry(resp.LogId, UnixTimeHelper.ConvertToDateTime(resp.LogTime, false), (MpcScNotificationPublic)resp.Notification, MpcScNotificationSource.NOTIFICATION_SOURCE_SC, resp.Present);
    }

    /// <summary>
    /// Uses the LAST method with a dummy id of 0; on an empty log the entry simply carries the id
    /// the device returns, which GetAllErrorLogs treats as empty when it equals InvalidLogId.
    /// </summary>
    internal ErrorLogEntry GetLatestErrorLog()
    {
      GetLogErrorMessage message = new GetLogErrorMessage(Address, 0, GmProtocolGetLogMethod.GET_LOG_METHOD_LAST);
      GetLogErrorResponse resp = this.Link.Send(message) as GetLogErrorResponse;
      return new ErrorLogEntry(resp.LogId, UnixTimeHelper.ConvertToDateTime(resp.LogTime, false), (MpcScNotificationPublic)resp.Notification, MpcScNotificationSource.NOTIFICATION_SOURCE_SC, resp.Present);
    }

    /// <summary>
    /// Mirror of GetLatestErrorLog using the FIRST method, giving the oldest stored entry.
    /// </summary>
    internal ErrorLogEntry GetFirstErrorLog()
    {
      GetLogErrorMessage message = new GetLogErrorMessage(Address, 0, GmProtocolGetLogMethod.GET_LOG_METHOD_FIRST);
      GetLogErrorResponse resp = this.Link.Send(message) as GetLogErrorResponse;
      return new ErrorLogEntry(resp.LogId, UnixTimeHelper.ConvertToDateTime(resp.LogTime, false), (MpcScNotificationPublic)resp.Notification, MpcScNotificationSource.NOTIFICATION_SOURCE_SC, resp.Present);
    }

    /// <summary>
    /// One request; each battery threshold, the resistance and both timings are copied unchanged
    /// from the reply into the model.
    /// </summary>
    public BatterySettings GetBatterySettings()
    {
      var batterySetMsg = new GetBatterySettingsMessage(Address);
      var batterySetResp = this.Link.Send(batterySetMsg) as GetBatterySettingsResponse;
      return new BatterySettings(
        batterySetResp.LevelCharged,
        batterySetResp.LevelLow,
        batterySetResp.LevelCriticalUnloaded,
        batterySetResp.LevelCriticalLoaded,
        batterySetResp.LevelHypercritical,
        batterySetResp.ResistanceMilliohm,
        batterySetResp.SurgeTimeMs,
        batterySetResp.DeadTimeMs
        /* , Normalized: null -- the model ctor has no such parameter */);
    }

    /// <summary>
    /// Read-merge-write: a null property in settings keeps the device's current value. For example,
    /// settings with only LevelLow = 11500 sends 11500 for that level and the freshly read values
    /// for the other seven fields.
    /// </summary>
    public void SetBatterySettings(BatterySettings settings)
    {
      // Get current settings and merge with user settings before setting to current module
      var currentSettings = (GetBatterySettingsResponse)this.Link.Send(new GetBatterySettingsMessage(Address));
      var message = new SetBatterySettingsMessage(Address,
        settings.LevelCharged ?? currentSettings.LevelCharged,
        settings.LevelLow ?? currentSettings.LevelLow,
        settings.LevelCriticalUnloaded ?? currentSettings.LevelCriticalUnloaded,
        settings.LevelCriticalLoaded ?? currentSettings.LevelCriticalLoaded,
        settings.LevelHypercritical ?? currentSettings.LevelHypercritical,
        settings.ResistanceMilliohm ?? currentSettings.ResistanceMilliohm,
        settings.SurgeTimeMilliseconds ?? currentSettings.SurgeTimeMs,
        settings.DeadTimeMilliseconds ?? currentSettings.DeadTimeMs
        );
      var response = this.Link.Send(message) as SetBatterySettingsResponse;
      // All eight sent values must come back unchanged; any difference throws ConfigWriteException
      // with the merged request and the reply.
      if (response.LevelCharged != message.LevelCharged ||
          response.LevelLow != message.LevelLow ||
          response.LevelCriticalUnloaded != message.LevelCriticalUnloaded ||
          response.LevelCriticalLoaded != message.LevelCriticalLoaded ||
          response.LevelHypercritical != message.LevelHypercritical ||
          response.ResistanceMilliohm != message.ResistanceMilliohm ||
          response.SurgeTimeMs != message.SurgeTimeMs ||
          response.DeadTimeMs != message.DeadTimeMs)
      {
        throw new ConfigWriteException(message, response);
      }
    }

    /// <summary>
    /// Returns only the normal speed field of the lift settings reply.
    /// </summary>
    public UInt16 GetLiftSpeedMillimetersPerSecond()
    {
      var getMsg = new GetLiftSettingsMessage(Address);
      var getResp = this.Link.Send(getMsg) as GetLiftSettingsResponse;

      return getResp.NormalSpeedMmPerS;
    }

    /// <summary>
    /// Writes the speed directly without a prior read, since the set message takes only this one
    /// value.
    /// </summary>
    public void SetLiftSpeedMillimetersPerSecond(UInt16 speed)
    {
      var setMsg = new SetLiftSettingsMessage(Address, speed);
      var setResp = this.Link.Send(setMsg) as SetLiftSettingsResponse;
      // A device that clamps or rejects the speed echoes a different value, which surfaces here as
      // ConfigWriteException.
      if (setResp.NormalSpeedMmPerS != setMsg.NormalSpeedMmPerS)
      {
        throw new ConfigWriteException(setMsg, setResp);
      }
    }

    /// <summary>
    /// One request; the turbo enable flag, both watt limits, speed and toggle delay are copied from
    /// the reply into the model.
    /// </summary>
    public LiftTurboSettings GetLiftTurboSettings()
    {
      var currentSettingsMsg = new GetLiftTurboSettingsMessage(Address);
      var currentSettingsResp = this.Link.Send(currentSettingsMsg) as GetLiftTurboSettingsResponse;
      return new LiftTurboSettings(
        currentSettingsResp.Enabled,
        currentSettingsResp.StartLimitWatt,
        currentSettingsResp.StopLimitWatt,
        currentSettingsResp.SpeedMmPerS,
        currentSettingsResp.ToggleDelayMs
        /* , Normalized: null -- the model ctor has no such parameter */);
    }

    /// <summary>
    /// Same null-means-keep merge as SetBatterySettings, applied to the five turbo fields.
    /// </summary>
    public void SetLiftTurboSettings(LiftTurboSettings settings)
    {
      var currentSettingsMsg = new GetLiftTurboSettingsMessage(Address);
      var currentSettingsResp = this.Link.Send(currentSettingsMsg) as GetLiftTurboSettingsResponse;
      var message = new SetLiftTurboSettingsMessage(Address,
        settings.Enabled ?? currentSettingsResp.Enabled,
        settings.StartLimitWatt ?? currentSettingsResp.StartLimitWatt,
        settings.StopLimitWatt ?? currentSettingsResp.StopLimitWatt,
        settings.SpeedMillimetersPerSecond ?? currentSettingsResp.SpeedMmPerS,
        settings.ToggleDelayMs ?? currentSettingsResp.ToggleDelayMs
      );

      var response = this.Link.Send(message) as SetLiftTurboSettingsResponse;
      // The echo check compares the enable flag, both watt limits and the speed.
      if (response.Enabled != message.Enabled ||
          response.StartLimitWatt != message.StartLimitWatt ||
          response.StopLimitWatt != message.StopLimitWatt ||
          response.SpeedMmPerS != message.SpeedMmPerS)
      {
        throw new ConfigWriteException(message, response);
      }
    }


    /// <summary>
    /// Reads only the buzzer level from the notification settings reply.
    /// </summary>
    public BuzzerLevel GetBuzzerLevel()
    {
      var getNotifSettingsMsg = new GetNotificationSettingsMessage(Address);
      return ((GetNotificationSettingsResponse)this.Link.Send(getNotifSettingsMsg)).BuzzerLevel;
    }

    /// <summary>
    /// The set message carries only the buzzer level, so the notification settings read at the
    /// start do not feed into it.
    /// </summary>
    public void SetBuzzerLevel(BuzzerLevel level)
    {
      var getNotifSettingsMsg = new GetNotificationSettingsMessage(Address);
      var getNotifSettingsResponse = this.Link.Send(getNotifSettingsMsg) as GetNotificationSettingsResponse;

      var message = new SetNotificationSettingsMessage(Address, level);
      var response = this.Link.Send(message) as SetNotificationSettingsResponse;
      // Throws ConfigWriteException when the device echoes a buzzer level other than the one
      // requested.
      if (response.BuzzerLevel != message.BuzzerLevel)
      {
        throw new ConfigWriteException(message, response);
      }
    }


    /// <summary>
    /// Reads the module clock as Unix seconds and converts it with UnixTimeHelper.
    /// </summary>
    internal DateTime GetHoistDateTime()
    {
      var msg = new GetRtcMessage(Address);
      var response = this.Link.Send(msg) as GetRtcResponse;
      return UnixTimeHelper.ConvertToDateTime(response.DateTimeSUnix, false);
    }

    /// <summary>
    /// Converts the DateTime to Unix seconds before sending, so any sub-second part is not part of
    /// the value compared against the echo.
    /// </summary>
    internal void SetHoistDateTime(DateTime dateTime)
    {
      var message = new SetRtcMessage(Address, UnixTimeHelper.ConvertToUnixTime(dateTime));
      var response = this.Link.Send(message) as SetRtcResponse;
      // An echo that differs from the sent seconds value raises DataWriteException rather than
      // ConfigWriteException.
      if (message.DateTimeSUnix != response.DateTimeSUnix)
      {
        throw new DataWriteException(message, response);
      }
    }

    /// <summary>
    /// One request; gain, offset and overload limit are copied from the reply.
    /// </summary>
    public MotorCalibration GetMotorCalibration()
    {
      var motorCalibrationMsg = new GetMotorCalibrationMessage(Address);
      var motorCalibrationResp = this.Link.Send(motorCalibrationMsg) as GetMotorCalibrationResponse;
      return new MotorCalibration(
        motorCalibrationResp.GainMwPerKg,
        motorCalibrationResp.OffsetWatt,
        motorCalibrationResp.OverloadLimitWatt);
    }

    /// <summary>
    /// Null properties in calibration keep the device's current gain, offset or overload limit; the
    /// three merged values are then verified against the echo.
    /// </summary>
    public void SetMotorCalibration(MotorCalibration calibration)
    {
      var motorCalibrationMsg = new GetMotorCalibrationMessage(Address);
      var motorCalibrationResp = this.Link.Send(motorCalibrationMsg) as GetMotorCalibrationResponse;
      var message = new SetMotorCalibrationMessage(Address,
        calibration.GainMilliwattPerKg ?? motorCalibrationResp.GainMwPerKg,
        calibration.OffsetWatt ?? motorCalibrationResp.OffsetWatt,
        calibration.OverloadLimitWatt ?? motorCalibrationResp.OverloadLimitWatt
      );

      var response = this.Link.Send(message) as SetMotorCalibrationResponse;
      if (response.GainMwPerKg != message.GainMwPerKg ||
          response.OffsetWatt != message.OffsetWatt ||
          response.OverloadLimitWatt != message.OverloadLimitWatt)
      {
        throw new ConfigWriteException(message, response);
      }
    }

    /// <summary>
    /// The production date is passed as null because the product info reply used here supplies only
    /// serial and product numbers.
    /// </summary>
    public ProductInfo GetHoistProductInfo()
    {
      var hoistPInfoMsg = new GetHoistProductInfoMessage(Address);
      var hoistPInfoResp = this.Link.Send(hoistPInfoMsg) as GetHoistProductInfoResponse;
      return new ProductInfo(
        hoistPInfoResp.SerialNumber,
        hoistPInfoResp.ProductNumber,
        hoistProductionDate: null);
    }

    /// <summary>
    /// Merges caller-supplied serial and product numbers with the current ones, so either can be
    /// changed alone, and verifies both in the echo.
    /// </summary>
    public void SetHoistProductInfo(ProductInfo info)
    {
      var hoistPInfoMsg = new GetHoistProductInfoMessage(Address);
      var hoistPInfoResp = this.Link.Send(hoistPInfoMsg) as GetHoistProductInfoResponse;
      var message = new SetHoistProductInfoMessage(
        Address,
        info.HoistSerialNumber ?? hoistPInfoResp.SerialNumber,
        info.HoistProductNumber ?? hoistPInfoResp.ProductNumber
      );

      var response = this.Link.Send(message) as SetHoistProductInfoResponse;
      if (response.SerialNumber != message.SerialNumber ||
          response.ProductNumber != message.ProductNumber)
      {
        throw new ConfigWriteException(message, response);
      }
    }

    /// <summary>
    /// Combines two replies: SWL, type and standby time come from the hoist settings, while the
    /// dual-motor flag comes from production data part 2.
    /// </summary>
    public HoistSettings GetHoistSettings()
    {
      var hoistSetGetMsg = new GetHoistSettingsMessage(Address);
      var response = this.Link.Send(hoistSetGetMsg) as GetHoistSettingsResponse;
      var productionDataGetMsg = new GetProductionDataPart2Message(Address);
      var productionDataResponse = this.Link.Send(productionDataGetMsg) as GetProductionDataPart2Response;
      return new HoistSettings(
        response.SwlKg,
        productionDataResponse.DualMotor,
        response.Type,
        response.StandbyTimeS
        /* , Normalized: null -- the model ctor has no such parameter */);
    }

    /// <summary>
    /// Only SWL, type and standby time are written; the dual-motor flag reported by
    /// GetHoistSettings is not part of this message.
    /// </summary>
    public void SetHoistSettings(HoistSettings settings)
    {
      var currentSettings = (GetHoistSettingsResponse)Link.Send(new GetHoistSettingsMessage(Address));
      // Each null property in settings falls back to the value just read from the device.
      var message = new SetHoistSettingsMessage(Address,
        settings.SwlKg ?? currentSettings.SwlKg,
        settings.Type ?? currentSettings.Type,
        settings.StandbyTimeS ?? currentSettings.StandbyTimeS
        );

      var response = Link.Send(message) as SetHoistSettingsResponse;
      if (response.SwlKg != message.SwlKg ||
          response.Type != message.Type ||
          response.StandbyTimeS != message.StandbyTimeS)
      {
        throw new ConfigWriteException(message, response);
      }
    }

    /// <summary>
    /// One request; the three warning-suppression flags and the standby-on-charger flag are copied
    /// from the reply.
    /// </summary>
    public ChargerSettings GetChargerSettings()
    {
      var chargerSetGetMsg = new GetChargerSettingsMessage(Address);
      var response = this.Link.Send(chargerSetGetMsg) as GetChargerSettingsResponse;

      return new ChargerSettings(
        response.SuppressWarningChargerOff,
        response.SuppressWarningChargerOn,
        response.SuppressWarningChargerOffBuzzer,
        response.StandbyOnChargerOn);
    }

    public void SetChargerSettings(ChargerSettings chargerSettings)
    {
      var currentSettingsGetMsg = new GetChargerSettingsMessage(Address);
      var currentSettings = this.Link.Send(currentSettingsGetMsg) as GetChargerSettingsResponse;
      // Argument order differs from the ChargerSettings constructor used in GetChargerSettings:
      // the set message takes the off-buzzer flag before the charger-on flag.
      var message = new SetChargerSettingsMessage(Address,
        chargerSettings.SuppressChargerOffWarning ?? currentSettings.SuppressWarningChargerOff,
        chargerSettings.SuppressChargerOffBuzzerWarning ?? currentSettings.SuppressWarningChargerOffBuzzer,
        chargerSettings.SuppressChargerOnWarning ?? currentSettings.SuppressWarningChargerOn,
        chargerSettings.StandbyOnChargerOn ?? currentSettings.StandbyOnChargerOn
      );

      var response = this.Link.Send(message) as SetChargerSettingsResponse;
      // The echo check covers the three suppress-warning flags.
      if (response.SuppressWarningChargerOffBuzzer != message.SuppressWarningChargerOffBuzzer ||
          response.SuppressWarningChargerOff != message.SuppressWarningChargerOff ||
          response.SuppressWarningChargerOn != message.SuppressWarningChargerOn)
      {
        throw new ConfigWriteException(message, response);
      }
    }

    /// <summary>
    /// Builds the dictionary by array position: slot i of the reply becomes the ServiceCounters
    /// value with numeric value i.
    /// </summary>
    internal Dictionary<ServiceCounters, UInt32> GetServiceCounters()
    {
      var getMsg = new GetStoredServiceCountersMessage(Address);
      var getResp = this.Link.Send(getMsg) as GetStoredServiceCountersResponse;

      var dict = new Dictionary<ServiceCounters, UInt32>();
      for (int i = 0; i < getResp.ServiceCounters.Length; i++)
      {
        dict[(ServiceCounters)i] = getResp.ServiceCounters[i];
      }

      return dict;
    }

    /// <summary>
    /// Starts from a fresh device read, overlays the caller's entries and writes the whole array
    /// back, so counters the caller did not mention are rewritten with their current values.
    /// </summary>
    internal void SetServiceCounters(Dictionary<ServiceCounters, UInt32> serviceCounters)
    {
      var currentlyConfigured = new Dictionary<ServiceCounters, UInt32>(GetServiceCounters());
      foreach (var config in serviceCounters)
      {
        // Unlike the lift-counter setters, keys missing from the device read are added rather than
        // skipped, and an added key lengthens the array that is sent.
        currentlyConfigured[config.Key] = serviceCounters[config.Key];
      }

      // The array is taken in the dictionary's enumeration order; entries filled by index and only
      // overwritten keep their original slots, so each value is written back to the position it
      // was read from.
      var setMessage = new SetStoredServiceCountersMessage(Address, currentlyConfigured.Values.ToArray());
      var setResp = this.Link.Send(setMessage) as SetStoredServiceCountersResponse;
      // The comparison covers the whole arrays; when the reply carries no counters the loop body
      // never runs and no exception is raised.
      for (int i = 0; i < setResp.ServiceCounters.Length; i++)
      {
        if (!Enumerable.SequenceEqual(setMessage.ServiceCounters, setResp.ServiceCounters))
        {
          throw new DataWriteException(setMessage, setResp);
        }
      }
    }

    /// <summary>
    /// Maps reply slot i to LiftCounters value i; Add would throw on a duplicate key, but the
    /// indices are distinct.
    /// </summary>
    internal Dictionary<LiftCounters, UInt32> GetTotalLifts()
    {
      var getMsg = new GetStoredTotalLiftsMessage(Address);
      var getResp = this.Link.Send(getMsg) as GetStoredTotalLiftsResponse;

      var dict = new Dictionary<LiftCounters, UInt32>();
      for (int i = 0; i < getResp.TotalLifts.Length; i++)
      {
        dict.Add((LiftCounters)i, getResp.TotalLifts[i]);
      }

      return dict;
    }

    /// <summary>
    /// Overlays only keys that the device read already holds, so unknown keys are ignored and the
    /// sent array keeps the length the device reported.
    /// </summary>
    internal void SetTotalLifts(Dictionary<LiftCounters, UInt32> totalLifts)
    {
      var currentlyConfigured = new Dictionary<LiftCounters, UInt32>(GetTotalLifts());
      foreach (var config in totalLifts)
      {
        if (currentlyConfigured.ContainsKey(config.Key))
        {
          currentlyConfigured[config.Key] = config.Value;
        }
      }

      // Values are sent in enumeration order, matching the index order in which GetTotalLifts
      // filled the dictionary.
      var setMessage = new SetStoredTotalLiftsMessage(Address, currentlyConfigured.Values.ToArray());
      var setResp = this.Link.Send(setMessage) as SetStoredTotalLiftsResponse;
      // The whole-array check runs once the reply has at least one element; a mismatch throws
      // DataWriteException.
      for (int i = 0; i < setResp.TotalLifts.Length; i++)
      {
        if (!Enumerable.SequenceEqual(setMessage.TotalLifts, setResp.TotalLifts))
        {
          throw new DataWriteException(setMessage, setResp);
        }
      }
    }

    /// <summary>
    /// Same index-to-enum mapping as GetTotalLifts, using the normalized lift counts.
    /// </summary>
    internal Dictionary<LiftCounters, UInt32> GetNormalizedLifts()
    {
      var getMsg = new GetStoredNormalizedLiftsMessage(Address);
      var getResp = this.Link.Send(getMsg) as GetStoredNormalizedLiftsResponse;

      var dict = new Dictionary<LiftCounters, UInt32>();
      for (int i = 0; i < getResp.NormalizedLifts.Length; i++)
      {
        dict[(LiftCounters)i] = getResp.NormalizedLifts[i];
      }

      return dict;
    }

    /// <summary>
    /// Read, overlay known keys, write back the full array and verify the echo, following the same
    /// pattern as SetTotalLifts.
    /// </summary>
    internal void SetNormalizedLifts(Dictionary<LiftCounters, UInt32> normalizedLifts)
    {
      var currentlyConfigured = new Dictionary<LiftCounters, UInt32>(GetNormalizedLifts());
      foreach (var config in normalizedLifts)
      {
        if (currentlyConfigured.ContainsKey(config.Key))
        {
          currentlyConfigured[config.Key] = config.Value;
        }
      }

      var setMessage = new SetStoredNormalizedLiftsMessage(Address, currentlyConfigured.Values.ToArray());
      var setResp = this.Link.Send(setMessage) as SetStoredNormalizedLiftsResponse;
      for (int i = 0; i < setResp.NormalizedLifts.Length; i++)
      {
        if (!Enumerable.SequenceEqual(setMessage.NormalizedLifts, setResp.NormalizedLifts))
        {
          throw new DataWriteException(setMessage, setResp);
        }
      }
    }

    /// <summary>
    /// Maps reply slot i of the heavy lift counts to LiftCounters value i.
    /// </summary>
    internal Dictionary<LiftCounters, UInt32> GetHeavyLifts()
    {
      var getMsg = new GetStoredHeavyLiftsMessage(Address);
      var getResp = this.Link.Send(getMsg) as GetStoredHeavyLiftsResponse;

      var dict = new Dictionary<LiftCounters, UInt32>();
      for (int i = 0; i < getResp.HeavyLifts.Length; i++)
      {
        dict[(LiftCounters)i] = getResp.HeavyLifts[i];
      }

      return dict;
    }

    /// <summary>
    /// Merges the caller's known keys into a fresh read of the heavy lift counts before writing the
    /// full array and verifying it.
    /// </summary>
    internal void SetHeavyLifts(Dictionary<LiftCounters, UInt32> heavyLifts)
    {
      var currentlyConfigured = new Dictionary<LiftCounters, UInt32>(GetHeavyLifts());
      foreach (var config in heavyLifts)
      {
        if (currentlyConfigured.ContainsKey(config.Key))
        {
          currentlyConfigured[config.Key] = config.Value;
        }
      }

      var setMessage = new SetStoredHeavyLiftsMessage(Address, currentlyConfigured.Values.ToArray());
      var setResp = this.Link.Send(setMessage) as SetStoredHeavyLiftsResponse;
      for (int i = 0; i < setResp.HeavyLifts.Length; i++)
      {
        if (!Enumerable.SequenceEqual(setMessage.HeavyLifts, setResp.HeavyLifts))
        {
          throw new DataWriteException(setMessage, setResp);
        }
      }
    }

    /// <summary>
    /// Maps reply slot i of the overload lift counts to LiftCounters value i.
    /// </summary>
    internal Dictionary<LiftCounters, UInt32> GetOverloadLifts()
    {
      var getMsg = new GetStoredOverloadLiftsMessage(Address);
      var getResp = this.Link.Send(getMsg) as GetStoredOverloadLiftsResponse;

      var dict = new Dictionary<LiftCounters, UInt32>();
      for (int i = 0; i < getResp.OverloadLifts.Length; i++)
      {
        dict[(LiftCounters)i] = getResp.OverloadLifts[i];
      }

      return dict;
    }

    /// <summary>
    /// Keys not present in the device read are skipped; the merged array is written whole and
    /// checked against the echo.
    /// </summary>
    internal void SetOverloadLifts(Dictionary<LiftCounters, UInt32> overloadLifts)
    {
      var currentlyConfigured = new Dictionary<LiftCounters, UInt32>(GetOverloadLifts());
      foreach (var config in overloadLifts)
      {
        if (currentlyConfigured.ContainsKey(config.Key))
        {
          currentlyConfigured[config.Key] = config.Value;
        }
      }

      var setMessage = new SetStoredOverloadLiftsMessage(Address, currentlyConfigured.Values.ToArray());
      var setResp = this.Link.Send(setMessage) as SetStoredOverloadLiftsResponse;
      for (int i = 0; i < setResp.OverloadLifts.Length; i++)
      {
        if (!Enumerable.SequenceEqual(setMessage.OverloadLifts, setResp.OverloadLifts))
        {
          throw new DataWriteException(setMessage, setResp);
        }
      }
    }

    /// <summary>
    /// The emergency-lower counters reuse the LiftCounters enum as their slot keys.
    /// </summary>
    internal Dictionary<LiftCounters, UInt32> GetEmergencyLowerCounters()
    {
      var getMsg = new GetStoredEmergencyLowerCounterMessage(Address);
      var getResp = this.Link.Send(getMsg) as GetStoredEmergencyLowerCounterResponse;

      var dict = new Dictionary<LiftCounters, UInt32>();
      for (int i = 0; i < getResp.EmergencyLowerCounter.Length; i++)
      {
        dict[(LiftCounters)i] = getResp.EmergencyLowerCounter[i];
      }

      return dict;
    }

    /// <summary>
    /// Same merge, write and verify sequence as the other lift-counter setters, applied to the
    /// emergency-lower counters.
    /// </summary>
    internal void SetEmergencyLowerCounters(Dictionary<LiftCounters, UInt32> emergencyLowerCounter)
    {
      var currentlyConfigured = new Dictionary<LiftCounters, UInt32>(GetEmergencyLowerCounters());
      foreach (var config in emergencyLowerCounter)
      {
        if (currentlyConfigured.ContainsKey(config.Key))
        {
          currentlyConfigured[config.Key] = config.Value;
        }
      }

      var setMessage = new SetStoredEmergencyLowerCounterMessage(Address, currentlyConfigured.Values.ToArray());
      var setResp = this.Link.Send(setMessage) as SetStoredEmergencyLowerCounterResponse;
      for (int i = 0; i < setResp.EmergencyLowerCounter.Length; i++)
      {
        if (!Enumerable.SequenceEqual(setMessage.EmergencyLowerCounter, setResp.EmergencyLowerCounter))
        {
          throw new DataWriteException(setMessage, setResp);
        }
      }
    }

    /// <summary>
    /// The emergency-stop counters reuse the LiftCounters enum as their slot keys.
    /// </summary>
    internal Dictionary<LiftCounters, UInt32> GetEmergencyStopCounters()
    {
      var getMsg = new GetStoredEmergencyStopCounterMessage(Address);
      var getResp = this.Link.Send(getMsg) as GetStoredEmergencyStopCounterResponse;

      var dict = new Dictionary<LiftCounters, UInt32>();
      for (int i = 0; i < getResp.EmergencyStopCounter.Length; i++)
      {
        dict[(LiftCounters)i] = getResp.EmergencyStopCounter[i];
      }

      return dict;
    }

    /// <summary>
    /// Same merge, write and verify sequence as the other lift-counter setters, applied to the
    /// emergency-stop counters.
    /// </summary>
    internal void SetEmergencyStopCounters(Dictionary<LiftCounters, UInt32> emergencyStopCounter)
    {
      var currentlyConfigured = new Dictionary<LiftCounters, UInt32>(GetEmergencyStopCounters());
      foreach (var config in emergencyStopCounter)
      {
        if (currentlyConfigured.ContainsKey(config.Key))
        {
          currentlyConfigured[config.Key] = config.Value;
        }
      }

      var setMessage = new SetStoredEmergencyStopCounterMessage(Address, currentlyConfigured.Values.ToArray());
      var setResp = this.Link.Send(setMessage) as SetStoredEmergencyStopCounterResponse;
      for (int i = 0; i < setResp.EmergencyStopCounter.Length; i++)
      {
        if (!Enumerable.SequenceEqual(setMessage.EmergencyStopCounter, setResp.EmergencyStopCounter))
        {
          throw new DataWriteException(setMessage, setResp);
        }
      }
    }

    /// <summary>
    /// Values come from the TotalLiftTimeS array and are keyed by LiftCounters index like the lift
    /// counts.
    /// </summary>
    internal Dictionary<LiftCounters, UInt32> GetTotalLiftTime()
    {
      var getMsg = new GetStoredTotalLiftTimeMessage(Address);
      var getResp = this.Link.Send(getMsg) as GetStoredTotalLiftTimeResponse;

      var dict = new Dictionary<LiftCounters, UInt32>();
      for (int i = 0; i < getResp.TotalLiftTimeS.Length; i++)
      {
        dict[(LiftCounters)i] = getResp.TotalLiftTimeS[i];
      }

      return dict;
    }

    /// <summary>
    /// Merges known keys into a fresh read of the lift times, writes them all back and throws
    /// DataWriteException if the echo differs.
    /// </summary>
    internal void SetTotalLiftTime(Dictionary<LiftCounters, UInt32> totalLiftTime)
    {
      var currentlyConfigured = new Dictionary<LiftCounters, UInt32>(GetTotalLiftTime());
      foreach (var config in totalLiftTime)
      {
        if (currentlyConfigured.ContainsKey(config.Key))
        {
          currentlyConfigured[config.Key] = config.Value;
        }
      }

      var setMessage = new SetStoredTotalLiftTimeMessage(Address, currentlyConfigured.Values.ToArray());
      var setResp = this.Link.Send(setMessage) as SetStoredTotalLiftTimeResponse;
      for (int i = 0; i < setResp.TotalLiftTimeS.Length; i++)
      {
        if (!Enumerable.SequenceEqual(setMessage.TotalLiftTimeS, setResp.TotalLiftTimeS))
        {
          throw new DataWriteException(setMessage, setResp);
        }
      }
    }

    /// <summary>
    /// Sends the defaults request and ignores the reply, so success is not confirmed here.
    /// </summary>
    internal void DefaultSettings()
    {
      this.Link.Send(new DefaultSettingsMessage(Address));
    }

    /// <summary>
    /// Returns the reply's mode array as is, one element per entry the device reports.
    /// </summary>
    public ChargeMode[] GetChargeState()
    {
      var response =
        (GetChargerStatusResponse)Link.Send(
          new GetChargerStatusMessage(Address));

      return response.Mode;
    }

    /// <summary>
    /// The reply holds parallel arrays; State decides how many entries are built, and each index
    /// pairs a state with its voltage and ADC reading.
    /// </summary>
    internal List<BatteryStatus> GetBatteryStatus()
    {
      var listBatteryStatus = new List<BatteryStatus>();
      var msg = new GetBatteryStatusMessage(Address);
      var resp = (GetBatteryStatusResponse)Link.Send(msg);
      for (int i = 0; i < resp.State.Length; i++)
      {
        listBatteryStatus.Add(new BatteryStatus(
          (Valtabex.Message.Enums.BatteryState)resp.State[i],
          resp.VoltageMv[i],
          resp.Adc[i]));
      }

      return listBatteryStatus;
    }

    /// <summary>
    /// Two requests per call: lift status supplies motor, load, position and strap fields, while
    /// the tacho reply adds only the wrong-direction flag.
    /// </summary>
    public ScLiftStatus GetLiftStatus()
    {
      var liftStatusMsg = new GetLiftStatusMessage(Address);
      var liftStatusResp = this.Link.Send(liftStatusMsg) as GetLiftStatusResponse;
      var tachoMsg = new GetTachoStatusMessage(Address);
      var tachoResp = this.Link.Send(tachoMsg) as GetTachoStatusResponse;
      return new ScLiftStatus(
        liftStatusResp.MotorHandlerState,
        liftStatusResp.MotorHandlerStatus,
        liftStatusResp.MotorControllerState,
        liftStatusResp.LoadWatt,
        liftStatusResp.LoadGramFromWatt,
        liftStatusResp.PositionMm,
        liftStatusResp.StrapIsTopSwitchActivated,
        liftStatusResp.StrapIsLoaded,
        tachoResp.WrongDirectionDetected);
    }

    /// <summary>
    /// Returns the device's own result flag for the calibration step.
    /// </summary>
    public bool CalibrateBattery(PowerChannel channel, BatteryCalibrationStep step, ushort voltageMillivolt)
    {
      var msg = new CalibrateBatteryMessage(Address, channel, step, voltageMillivolt);
      var response = this.Link.Send(msg) as CalibrateBatteryResponse;
      return response.Result;
    }

    /// <summary>
    /// One entry per element of MotorCurrent; the brake PWM flag is a single value copied into
    /// every entry.
    /// </summary>
    public ScMotorStatus[] GetMotorStatus()
    {
      var motorStatusMsg = new GetMotorStatusMessage(Address);
      var motorStatusResp = this.Link.Send(motorStatusMsg) as GetMotorStatusResponse;

      var mStatusList = new List<ScMotorStatus>();
      for (int mStatus = 0; mStatus < motorStatusResp.MotorCurrent.Length; mStatus++)
      {
        mStatusList.Add(new ScMotorStatus(
          motorStatusResp.MotorCurrent[mStatus],
          motorStatusResp.BrakeReleased[mStatus],
          motorStatusResp.BrakePwmEnabled,
          motorStatusResp.Drv8705sIcStat1[mStatus],
          motorStatusResp.Drv8705sIcStat2[mStatus],
          motorStatusResp.Drv8705sVgsVdsStat[mStatus]));
      }

      return mStatusList.ToArray();
    }
    /// <summary>
    /// Sends the single flag and throws DataWriteException if the echoed flag differs from the one
    /// sent.
    /// </summary>
    public void SetHoistSpecialFeatures(bool power_average_disabled)
    {
      var message = new SetHoistSpecialFeaturesMessage(Address, power_average_disabled);
      var response = this.Link.Send(message) as SetHoistSpecialFeaturesResponse;
      if (message.PowerAverageDisabled != response.PowerAverageDisabled)
      {
        throw new DataWriteException(message, response);
      }
    }
  }
}
