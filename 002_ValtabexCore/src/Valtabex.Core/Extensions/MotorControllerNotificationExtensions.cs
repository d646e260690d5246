using Valtabex.Message.Enums;
using Valtabex.Message.Enums.Sc;
using System;
using System.Collections.Generic;

namespace Valtabex.Core.Extensions
{
    public static class MpcScNotificationPublicExtension
    {
        public static string GetDescription(this MpcScNotificationPublic notification)
        {
            switch (notification)
            {
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_BRAKE_FAULT:
                    return "Primary Brake Fault";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_SECONDARY_BRAKE_FAULT:
                    return "Secondary Brake Fault";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_OVER_CURRENT:
                    return "Primary Over Current";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_INVERT_OVER_CURRENT:
                    return "Secondary Over Current";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_H_BRIDGE_FAULT:
                    return "Primary H-Bridge Fault";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_INVERTER_H_BRIDGE_FAULT:
                    return "Secondary H-Bridge Fault";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_TACHO_STUCK:
                    return "Tacho Stuck";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_HYPER_CRITICAL_BATTERY:
                    return "Primary Battery Hyper Critical";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_SECONDARY_HYPER_CRITICAL_BATTERY:
                    return "Secondary Battery Hyper Critical";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_CRITICAL_BATTERY:
                    return "Primary Battery Critical";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_SECONDARY_CRITICAL_BATTERY:
                    return "Secondary Battery Critical";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_LIFT_OVERLOAD:
                    return "Lift Overload";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_LOW_BATTERY:
                    return "Primary Battery Low";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_SECONDARY_LOW_BATTERY:
                    return "Secondary Battery Low";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_CHARGER_OFF:
                    return "Charger Off";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_CHARGER_OFF_MUTED:
                    return "Charger Off Muted";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_CHARGER_ON:
                    return "Charger On";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_CONFIGURATION_WRITE_FAILED:
                    return "Config Write Failed";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_SC_TEST:
                    return "SC Test";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_INVALID_HOIST_TYPE:
                    return "Invalid Hoist Type";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_LOG_WRITE_FAILED:
                    return "Log Write Failed";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_TURBO_FEATURE_DISABLED:
                    return "Turbo Feature Disabled";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_TURBO_FEATURE_ENABLED:
                    return "Turbo Feature Enabled";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_USER_ACTIVITY:
                    return "User Activity";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_PERSISTENT_DATA_WRITE_FAILED:
                    return "Persistent Data Write Failed";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_PRODUCTION_DATA_WRITE_FAILED:
                    return "Production Data Write Failed";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_CLOCK_NOT_SET:
                    return "Clock Not Set";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADVANCED1_BRAKE_FAULT:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADVANCED1_BRAKE_FAULT_RIGHT:
                    return "MD Advanced1 Brake Fault";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADVANCED2_BRAKE_FAULT:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADVANCED2_BRAKE_FAULT_RIGHT:
                    return "MD Advanced2 Brake Fault";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADVANCED1_OVER_CURRENT:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADVANCED1_OVER_CURRENT_RIGHT:
                    return "MD Advanced1 Over Current";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADVANCED2_OVER_CURRENT:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADVANCED2_OVER_CURRENT_RIGHT:
                    return "MD Advanced2 Over Current";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_BASIC_OVER_CURRENT:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_BASIC_OVER_CURRENT_RIGHT:
                    return "MD Basic Over Current";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADVANCED1_POWER_MISSING:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADVANCED1_POWER_MISSING_RIGHT:
                    return "MD Advanced1 Power Missing";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADVANCED2_POWER_MISSING:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADVANCED2_POWER_MISSING_RIGHT:
                    return "MD Advanced2 Power Missing";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_BASIC_POWER_MISSING:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_BASIC_POWER_MISSING_RIGHT:
                    return "MD Basic Power Missing";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADVANCED1_H_BRIDGE_FAULT:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADVANCED1_H_BRIDGE_FAULT_RIGHT:
                    return "MD Advanced1 H-Bridge Fault";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADVANCED2_H_BRIDGE_FAULT:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADVANCED2_H_BRIDGE_FAULT_RIGHT:
                    return "MD Advanced2 H-Bridge Fault";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_BASIC_H_BRIDGE_FAULT:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_BASIC_H_BRIDGE_FAULT_RIGHT:
                    return "MD Basic H-Bridge Fault";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADVANCED1_TACHO_STUCK:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADVANCED1_TACHO_STUCK_RIGHT:
                    return "MD Advanced1 Tacho Stuck";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADVANCED2_TACHO_STUCK:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADVANCED2_TACHO_STUCK_RIGHT:
                    return "MD Advanced2 Tacho Stuck";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADVANCED1_MISSING:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADVANCED1_MISSING_RIGHT:
                    return "MD Advanced1 Missing";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADVANCED2_MISSING:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADVANCED2_MISSING_RIGHT:
                    return "MD Advanced2 Missing";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADVANCED1_REJECTED_COMMAND:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADVANCED1_REJECTED_COMMAND_RIGHT:
                    return "MD Advanced1 Rejected Command";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADVANCED2_REJECTED_COMMAND:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADVANCED2_REJECTED_COMMAND_RIGHT:
                    return "MD Advanced2 Rejected Command";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_BASIC_REJECTED_COMMAND:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_BASIC_REJECTED_COMMAND_RIGHT:
                    return "MD Basic Rejected Command";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_TWIN_MISSING:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_TWIN_MISSING_RIGHT:
                    return "Twin Missing";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_HYPER_CRITICAL_BATTERY_PRIMARY:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_HYPER_CRITICAL_BATTERY_SECONDARY:
                    return "Hyper Critical Battery";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_CRITICAL_BATTERY_PRIMARY:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_CRITICAL_BATTERY_SECONDARY:
                    return "Critical Battery";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_LIFT_OVERLOAD_PRIMARY:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_LIFT_OVERLOAD_SECONDARY:
                    return "Lift Overload";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_TRAINER_LIMIT_LOW:
                    return "Trainer Limit Low";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_BASIC_MISSING:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_BASIC_MISSING_RIGHT:
                    return "MD Basic Missing";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_SCALE_FAULT:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_SCALE_FAULT_RIGHT:
                    return "Scale Fault";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_LOW_BATTERY_ON:
                    return "Low Battery";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_CHARGER_ON_CONFIRMED:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_CHARGER_OFF_CONFIRMED:
                    return "Charger Off";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_CHARGER_ON_CONFIRMED_OLD:
                    return "Charger On";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_INSTALLATION_COMPLETED:
                    return "Installation Completed";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_INSTALLATION_MODE:
                    return "Installation Mode";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_INSTALLATION_INCOMPLETE:
                    return "Installation Incomplete";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_SERVICE_DATE_TODAY:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_SERVICE_DATE_TODAY_RIGHT:
                    return "Service Date Exceeded 60 Days Or More";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_SERVICE_DATE:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_SERVICE_DATE_RIGHT:
                    return "Service Date Exceeded";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_SERVICE_DATE_REMINDER:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_SERVICE_DATE_REMINDER_RIGHT:
                    return "Service Date Reminder";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_CONFIGURATION_WRITE_FAILED_INSTALLATION:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_CONFIGURATION_WRITE_FAILED_INSTALLATION_RIGHT:
                    return "Config Write Failed";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_TEST:
                    return "Test";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_INVALID_HOIST_TYPE_INSTALLATION:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_INVALID_HOIST_TYPE_INSTALLATION_RIGHT:
                    return "Invalid hoist type";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_LOG_WRITE_FAILED_INSTALLATION:
                    return "Log Write Failed";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_INSTALLATION_FAILED:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_INSTALLATION_FAILED_MPC:
                    return "Installation Failed";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_INSTALLATION_FAILED_SD:
                    return "Installation Failed Strap Detection";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_INSTALLATION_FAILED_SSS:
                    return "Installation Failed Switch Stuck";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_INSTALLATION_FAILED_STT:
                    return "Installation Failed Lock Toggle";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_TURBO_FEATURE_DISABLED_EVENT:
                    return "Turbo Feature Disabled";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_TURBO_FEATURE_ENABLED_EVENT:
                    return "Turbo Feature Enabled";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_FEATURE_SERVICE_EXPIRED:
                    return "Feature Service Expired";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_FEATURE_CLM_EXPIRED:
                    return "Feature CLM Expired";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_FEATURE_SCALE_EXPIRED:
                    return "Feature Scale Expired";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_FEATURE_TRAINER_EXPIRED:
                    return "Feature Trainer Expired";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_FEATURE_WIFI_EXPIRED:
                    return "Feature WiFi Expired";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_NONE:
                    return "None";
                default:
                    string inputString = notification.ToString().Replace("NOTIFICATION_PUBLIC_", "");

                    List<string> suffixes = new List<string>() { "_ALARM", "_WARNING", "_APP_INFO" };
                    foreach (var suffix in suffixes)
                    {
                        if (inputString.EndsWith(suffix))
                        {
                            inputString = inputString.Remove(inputString.LastIndexOf(suffix));
                            break;
                        }
                    }

                    var result = inputString.Split('_');
                    inputString = "";
                    foreach (string component in result)
                    {

                        inputString += $"{component[0]}{component.Substring(1).ToLowerInvariant()} ";
                    }
                    
                    Dictionary<string, string> replacements = new Dictionary<string, string>()
                    {
                        { "Adv 1", "Advanced1" },
                        { "Adv 2", "Advanced2" },
                        { "Md", "MD" },
                        { "Clm", "CLM" },
                        { "H Bridge", "H-Bridge" },
                        { "Wifi", "WiFi" }
                    };
                    foreach (var pair in replacements)
                    {
                        inputString = inputString.Replace(pair.Key, pair.Value);
                    }


                    return inputString.Trim();
            }
            
        }

    }
}
