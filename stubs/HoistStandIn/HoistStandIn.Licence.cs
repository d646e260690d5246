// Stand-in for the hoist (a device that cannot be had here): the answers to the requests that enable, disable and read
// the licensed product features: ThirdGen EE parameter writes (lift types 4/5, turbo), the MPC feature
// settings and the MPC/SC turbo settings. Each Set* changes the state, so a later Get* reads it back.
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.ThirdGen;
using Mpc = Valtabex.Message.Hoist.Mpc;
using Sc = Valtabex.Message.Hoist.Sc;

namespace Stubs
{
    public sealed partial class HoistStandIn
    {
        private static Message AnswerLicence(HoistStandIn standIn, Message request, SourceAddress from, HoistModule module)
        {
            var s = standIn.State;
            switch (request)
            {
                // ThirdGen motorsafety: an EE parameter write
                case SetEeParameterMessage m:
                    s.SettingWrites++;
                    s.EeParameters[m.Parameter] = m.Value;
                    return new SetEeParameterResponse(Pc, from);

                // MPC
                case Mpc.GetServiceSettingsMessage _:
                    return new Mpc.GetServiceSettingsResponse(Pc, from, s.LastServiceDate, s.NextServiceDate, s.ServiceEnabled, s.ServiceExpirationDate);
                case Mpc.SetServiceSettingsMessage m:
                    s.SettingWrites++;
                    (s.LastServiceDate, s.NextServiceDate, s.ServiceEnabled, s.ServiceExpirationDate) = (m.LastServiceDate, m.NextServiceDate, m.Enabled, m.ExpirationDate);
                    return new Mpc.SetServiceSettingsResponse(Pc, from, s.LastServiceDate, s.NextServiceDate, s.ServiceEnabled, s.ServiceExpirationDate);
                case Mpc.SetClmSettingsMessage m:
                    s.SettingWrites++;
                    (s.ClmEnabled, s.ClmExpirationDate) = (m.Enabled, m.ExpirationDate);
                    return new Mpc.SetClmSettingsResponse(Pc, from, s.ClmEnabled, s.ClmExpirationDate);
                case Mpc.SetScaleSettingsMessage m:
                    s.SettingWrites++;
                    (s.ScaleType, s.ScaleExpirationDate) = (m.ScaleType, m.ExpirationDate);
                    return new Mpc.SetScaleSettingsResponse(Pc, from, s.ScaleType, s.ScaleExpirationDate);
                case Mpc.SetTrainerSettingsMessage m:
                    s.SettingWrites++;
                    (s.TrainerEnabled, s.TrainerMaxTrainingTimeS, s.TrainerExpirationDate) = (m.Enabled, m.MaxTrainingTimeS, m.ExpirationDate);
                    return new Mpc.SetTrainerSettingsResponse(Pc, from, s.TrainerEnabled, s.TrainerMaxTrainingTimeS, s.TrainerExpirationDate);
                case Mpc.SetWifiSettingsMessage m:
                    s.SettingWrites++;
                    (s.WiFiEnabled, s.WiFiTestEnabled, s.WiFiLocationDataEnabled, s.WiFiSendDataEnabled, s.WiFiExpirationDate)
                        = (m.Enabled, m.TestEnabled, m.LocationDataEnabled, m.SendDataEnabled, m.ExpirationDate);
                    return new Mpc.SetWifiSettingsResponse(Pc, from, s.WiFiEnabled, s.WiFiTestEnabled, s.WiFiLocationDataEnabled, s.WiFiSendDataEnabled, s.WiFiExpirationDate);
                case Mpc.GetIrSettingsMessage _:
                    return new Mpc.GetIrSettingsResponse(Pc, from, s.IrEnabled, s.IrChannel);
                case Mpc.SetIrSettingsMessage m:
                    s.SettingWrites++;
                    (s.IrEnabled, s.IrChannel) = (m.Enabled, m.Channel);
                    return new Mpc.SetIrSettingsResponse(Pc, from, s.IrEnabled, s.IrChannel);
                case Mpc.SetHorizontalSettingsMessage m:
                    s.SettingWrites++;
                    (s.HorizontalSpeedPct, s.HorizontalEnabled, s.HorizontalNumberOfMotors) = (m.SpeedPct, m.Enabled, m.NumberOfMotors);
                    return new Mpc.SetHorizontalSettingsResponse(Pc, from, s.HorizontalSpeedPct, s.HorizontalEnabled, s.HorizontalNumberOfMotors);
                case Mpc.GetInstallationMotorSettingsMessage _:
                    return new Mpc.GetInstallationMotorSettingsResponse(Pc, from, s.InstallationMaxLoadWatt, s.InstallationOverloadedWatt,
                        s.InstallationBlockedWatt, s.InstallationDirectionDiffWatt, s.InstallationMotorEnabled);
                case Mpc.SetInstallationMotorSettingsMessage m:
                    s.SettingWrites++;
                    (s.InstallationMaxLoadWatt, s.InstallationOverloadedWatt, s.InstallationBlockedWatt, s.InstallationDirectionDiffWatt, s.InstallationMotorEnabled)
                        = (m.MaxLoadToInstallWatt, m.OverloadedWatt, m.BlockedWatt, m.DirectionDiffWatt, m.Enabled);
                    return new Mpc.SetInstallationMotorSettingsResponse(Pc, from, s.InstallationMaxLoadWatt, s.InstallationOverloadedWatt,
                        s.InstallationBlockedWatt, s.InstallationDirectionDiffWatt, s.InstallationMotorEnabled);
                case Mpc.GetLiftTurboSettingsMessage _:
                    return new Mpc.GetLiftTurboSettingsResponse(Pc, from, s.TurboEnabled, s.TurboStartLimitGram, s.TurboStopLimitGram,
                        s.TurboStartLimitWatt, s.TurboStopLimitWatt, s.TurboSpeedMmPerS, s.TurboToggleDelayMs);
                case Mpc.SetLiftTurboSettingsMessage m:
                    s.SettingWrites++;
                    (s.TurboEnabled, s.TurboStartLimitGram, s.TurboStopLimitGram, s.TurboStartLimitWatt, s.TurboStopLimitWatt, s.TurboSpeedMmPerS, s.TurboToggleDelayMs)
                        = (m.Enabled, m.StartLimitGram, m.StopLimitGram, m.StartLimitWatt, m.StopLimitWatt, m.SpeedMmPerS, m.ToggleDelayMs);
                    return new Mpc.SetLiftTurboSettingsResponse(Pc, from, s.TurboEnabled, s.TurboStartLimitGram, s.TurboStopLimitGram,
                        s.TurboStartLimitWatt, s.TurboStopLimitWatt, s.TurboSpeedMmPerS, s.TurboToggleDelayMs);

                // SC
                case Sc.GetLiftTurboSettingsMessage _:
                    return new Sc.GetLiftTurboSettingsResponse(Pc, from, s.TurboEnabled, s.TurboStartLimitWatt, s.TurboStopLimitWatt, s.TurboSpeedMmPerS, s.TurboToggleDelayMs);
                case Sc.SetLiftTurboSettingsMessage m:
                    s.SettingWrites++;
                    (s.TurboEnabled, s.TurboStartLimitWatt, s.TurboStopLimitWatt, s.TurboSpeedMmPerS, s.TurboToggleDelayMs)
                        = (m.Enabled, m.StartLimitWatt, m.StopLimitWatt, m.SpeedMmPerS, m.ToggleDelayMs);
                    return new Sc.SetLiftTurboSettingsResponse(Pc, from, s.TurboEnabled, s.TurboStartLimitWatt, s.TurboStopLimitWatt, s.TurboSpeedMmPerS, s.TurboToggleDelayMs);

                default:
                    return null;
            }
        }
    }
}
