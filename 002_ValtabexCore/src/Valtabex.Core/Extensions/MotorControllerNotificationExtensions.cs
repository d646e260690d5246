/*
 * Maps each MpcScNotificationPublic value to display text. Listed members get fixed strings. Most
 * paired _ALARM, _WARNING and _APP_INFO variants share one text through stacked case labels, so
 * the text alone does not tell the variants apart. Any member not listed reaches the default
 * branch, which builds text from the member's name. It strips the NOTIFICATION_PUBLIC_ prefix and
 * one trailing severity suffix, title-cases each underscore-separated word, then applies a small
 * table of fixed spelling replacements.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.Enums.Sc;
using System;
using System.Collections.Generic;

namespace Valtabex.Core.Extensions
{
    public static class MpcScNotificationPublicExtension
    {
        /// <summary>
        /// Returns a listed text, "None" for NOTIFICATION_PUBLIC_NONE, or text derived from the
        /// value's ToString() form.
        /// </summary>
        public static string GetDescription(this MpcScNotificationPublic notification)
        {
            // Each case returns at once. Stacked labels with no statements between them share the
            // next return, which is how one text serves several members.
            switch (notification)
            {
                // The first block covers members without a severity suffix. Each gets its own
                // text, with PRIMARY and SECONDARY kept as words of the text.
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_PRIMARY_BRAKE_FAULT:
                    return "Primary Brake Fault";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_SECONDARY_BRAKE_FAULT:
                    return "Secondary Brake Fault";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_PRIMARY_OVER_CURRENT:
                    return "Primary Over Current";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_SECONDARY_OVER_CURRENT:
                    return "Secondary Over Current";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_PRIMARY_H_BRIDGE_FAULT:
                    return "Primary H-Bridge Fault";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_SECONDARY_H_BRIDGE_FAULT:
                    return "Secondary H-Bridge Fault";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_TACHO_STUCK:
                    return "Tacho Stuck";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_PRIMARY_BATTERY_HYPER_CRITICAL:
                    return "Primary Battery Hyper Critical";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_SECONDARY_BATTERY_HYPER_CRITICAL:
                    return "Secondary Battery Hyper Critical";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_PRIMARY_BATTERY_CRITICAL:
                    return "Primary Battery Critical";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_SECONDARY_BATTERY_CRITICAL:
                    return "Secondary Battery Critical";
                // Lift Overload, Charger Off, Charger On, Config Write Failed, Log Write Failed
                // and both Turbo Feature texts appear again below for the suffixed members of the
                // same name. So each of these texts maps back to more than one member.
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_LIFT_OVERLOAD:
                    return "Lift Overload";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_PRIMARY_BATTERY_LOW:
                    return "Primary Battery Low";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_SECONDARY_BATTERY_LOW:
                    return "Secondary Battery Low";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_CHARGER_OFF:
                    return "Charger Off";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_CHARGER_OFF_MUTED:
                    return "Charger Off Muted";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_CHARGER_ON:
                    return "Charger On";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_CONFIG_WRITE_FAILED:
                    return "Config Write Failed";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_SC_TEST:
                    return "SC Test";
                // This text differs from the one for the _ALARM and _APP_INFO pair below only in
                // the letter case of "hoist type". A case-sensitive string comparison therefore
                // treats them as different.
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
                // From here on, an _ALARM or _WARNING member and its _APP_INFO or _INFO
                // counterpart fall through to one return, so both severities share a text.
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_1_BRAKE_FAULT_ALARM:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_1_BRAKE_FAULT_APP_INFO:
                    return "MD Advanced1 Brake Fault";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_2_BRAKE_FAULT_ALARM:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_2_BRAKE_FAULT_APP_INFO:
                    return "MD Advanced2 Brake Fault";
                // The over-current pairs use an _INFO counterpart rather than _APP_INFO. The
                // default branch does not strip _INFO, so MD_ADV_1_OVER_CURRENT_INFO unlisted
                // would come out as "MD Advanced1 Over Current Info". Listing it here keeps the
                // shared text.
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_1_OVER_CURRENT_ALARM:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_1_OVER_CURRENT_INFO:
                    return "MD Advanced1 Over Current";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_2_OVER_CURRENT_ALARM:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_2_OVER_CURRENT_INFO:
                    return "MD Advanced2 Over Current";
                // The BASIC members have no 1 or 2 index, so their texts read "MD Basic" where the
                // others read "MD Advanced1" or "MD Advanced2".
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_BASIC_OVER_CURRENT_ALARM:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_BASIC_OVER_CURRENT_INFO:
                    return "MD Basic Over Current";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_1_POWER_MISSING_ALARM:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_1_POWER_MISSING_APP_INFO:
                    return "MD Advanced1 Power Missing";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_2_POWER_MISSING_ALARM:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_2_POWER_MISSING_APP_INFO:
                    return "MD Advanced2 Power Missing";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_BASIC_POWER_MISSING_ALARM:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_BASIC_POWER_MISSING_APP_INFO:
                    return "MD Basic Power Missing";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_1_H_BRIDGE_FAULT_ALARM:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_1_H_BRIDGE_FAULT_APP_INFO:
                    return "MD Advanced1 H-Bridge Fault";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_2_H_BRIDGE_FAULT_ALARM:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_2_H_BRIDGE_FAULT_APP_INFO:
                    return "MD Advanced2 H-Bridge Fault";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_BASIC_H_BRIDGE_FAULT_ALARM:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_BASIC_H_BRIDGE_FAULT_APP_INFO:
                    return "MD Basic H-Bridge Fault";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_1_TACHO_STUCK_ALARM:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_1_TACHO_STUCK_APP_INFO:
                    return "MD Advanced1 Tacho Stuck";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_2_TACHO_STUCK_ALARM:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_2_TACHO_STUCK_APP_INFO:
                    return "MD Advanced2 Tacho Stuck";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_1_MISSING_ALARM:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_1_MISSING_APP_INFO:
                    return "MD Advanced1 Missing";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_2_MISSING_ALARM:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_2_MISSING_APP_INFO:
                    return "MD Advanced2 Missing";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_1_REJECTED_COMMAND_ALARM:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_1_REJECTED_COMMAND_APP_INFO:
                    return "MD Advanced1 Rejected Command";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_2_REJECTED_COMMAND_ALARM:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_2_REJECTED_COMMAND_APP_INFO:
                    return "MD Advanced2 Rejected Command";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_BASIC_REJECTED_COMMAND_ALARM:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_BASIC_REJECTED_COMMAND_APP_INFO:
                    return "MD Basic Rejected Command";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_TWIN_MISSING_ALARM:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_TWIN_MISSING_APP_INFO:
                    return "Twin Missing";
                // The text reverses the member's word order. The default branch would give
                // "Battery Hyper Critical", so this pair must stay listed to read "Hyper Critical
                // Battery".
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_BATTERY_HYPER_CRITICAL_ALARM:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_BATTERY_HYPER_CRITICAL_APP_INFO:
                    return "Hyper Critical Battery";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_BATTERY_CRITICAL_WARNING:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_BATTERY_CRITICAL_APP_INFO:
                    return "Critical Battery";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_LIFT_OVERLOAD_WARNING:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_LIFT_OVERLOAD_APP_INFO:
                    return "Lift Overload";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_TRAINER_LIMIT_LOW_WARNING:
                    return "Trainer Limit Low";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_BASIC_MISSING_ALARM:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_MD_BASIC_MISSING_APP_INFO:
                    return "MD Basic Missing";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_SCALE_FAULT_ALARM:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_SCALE_FAULT_APP_INFO:
                    return "Scale Fault";
                // BATTERY_LOW_WARNING reads "Low Battery", while the first-block BATTERY_LOW
                // members read "Primary Battery Low" and "Secondary Battery Low".
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_BATTERY_LOW_WARNING:
                    return "Low Battery";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_CHARGER_OFF_WARNING:
                    return "Charger Off";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_CHARGER_ON_WARNING:
                    return "Charger On";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_INSTALLATION_COMPLETED_ALARM:
                    return "Installation Completed";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_INSTALLATION_MODE_WARNING:
                    return "Installation Mode";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_INSTALLATION_INCOMPLETE_ALARM:
                    return "Installation Incomplete";
                // The default branch would render this as "Service Date Exceeded 60 Day". The
                // listed text adds "Or More" and is the only thing separating it from the 0-day
                // text below.
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_SERVICE_DATE_EXCEEDED_60_DAY_WARNING:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_SERVICE_DATE_EXCEEDED_60_DAY_APP_INFO:
                    return "Service Date Exceeded 60 Days Or More";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_SERVICE_DATE_EXCEEDED_0_DAY_WARNING:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_SERVICE_DATE_EXCEEDED_0_DAY_APP_INFO:
                    return "Service Date Exceeded";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_SERVICE_DATE_REMINDER_WARNING:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_SERVICE_DATE_REMINDER_APP_INFO:
                    return "Service Date Reminder";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_CONFIG_WRITE_FAILED_ALARM:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_CONFIG_WRITE_FAILED_APP_INFO:
                    return "Config Write Failed";
                // NOTIFICATION_PUBLIC_TEST reads "Test", while the first-block SC_TEST reads "SC
                // Test".
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_TEST:
                    return "Test";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_INVALID_HOIST_TYPE_ALARM:
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_INVALID_HOIST_TYPE_APP_INFO:
                    return "Invalid hoist type";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_LOG_WRITE_FAILED_ALARM:
                    return "Log Write Failed";
                // The four installation-failed members each get their own text. The default branch
                // would give "Installation Failed Generic" for the first, so listing it drops that
                // last word.
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_INSTALLATION_FAILED_GENERIC_ALARM:
                    return "Installation Failed";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_INSTALLATION_FAILED_STRAP_DETECTION_ALARM:
                    return "Installation Failed Strap Detection";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_INSTALLATION_FAILED_SWITCH_STUCK_ALARM:
                    return "Installation Failed Switch Stuck";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_INSTALLATION_FAILED_LOCK_TOGGLE_ALARM:
                    return "Installation Failed Lock Toggle";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_TURBO_FEATURE_DISABLED_WARNING:
                    return "Turbo Feature Disabled";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_TURBO_FEATURE_ENABLED_WARNING:
                    return "Turbo Feature Enabled";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_FEATURE_SERVICE_EXPIRED_WARNING:
                    return "Feature Service Expired";
                // The default branch reaches the same spelling: FEATURE_CLM_EXPIRED_WARNING
                // becomes "Feature Clm Expired", and the replacement table then turns "Clm" into
                // "CLM".
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_FEATURE_CLM_EXPIRED_WARNING:
                    return "Feature CLM Expired";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_FEATURE_SCALE_EXPIRED_WARNING:
                    return "Feature Scale Expired";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_FEATURE_TRAINER_EXPIRED_WARNING:
                    return "Feature Trainer Expired";
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_FEATURE_WIFI_EXPIRED_WARNING:
                    return "Feature WiFi Expired";
                // The fallback would also produce "None" here (NONE becomes "N" plus "one"), so
                // this case only skips the string work.
                case MpcScNotificationPublic.NOTIFICATION_PUBLIC_NONE:
                    return "None";
                default:
                    // This branch is reached for members not listed above and for numbers with no
                    // named member, whose ToString() is just the digits. For example 42 passes
                    // through every step unchanged and returns "42". Replace removes the prefix
                    // wherever it occurs in the name, not only at the start.
                    string inputString = notification.ToString().Replace("NOTIFICATION_PUBLIC_", "");

                    // Only one suffix is removed, because the loop stops at the first match. An
                    // _INFO ending without APP is not in the list and stays in the text.
                    List<string> suffixes = new List<string>() { "_ALARM", "_WARNING", "_APP_INFO" };
                    foreach (var suffix in suffixes)
                    {
                        if (inputString.EndsWith(suffix))
                        {
                            // EndsWith has matched, so the last occurrence of the suffix is the
                            // one at the end. Remove then cuts exactly that suffix and keeps any
                            // earlier occurrence.
                            inputString = inputString.Remove(inputString.LastIndexOf(suffix));
                            break;
                        }
                    }

                    // Each underscore-separated word becomes one title-cased word. For example
                    // "MD_ADV_1_H_BRIDGE_FAULT" gives "Md Adv 1 H Bridge Fault ", with a trailing
                    // space that is trimmed at the end.
                    var result = inputString.Split('_');
                    inputString = "";
                    foreach (string component in result)
                    {

                        // The first character is kept as is, so digits and capitals pass through.
                        // ToLowerInvariant makes the rest independent of the current culture.
                        inputString += $"{component[0]}{component.Substring(1).ToLowerInvariant()} ";
                    }
                    
                    // This table fixes words that title-casing gets wrong. Continuing the example,
                    // "Adv 1" becomes "Advanced1", "Md" becomes "MD" and "H Bridge" becomes
                    // "H-Bridge", giving "MD Advanced1 H-Bridge Fault", the same as the listed
                    // case. Keys match as plain substrings, so "Md" is also replaced at the start
                    // of any longer word beginning with those letters.
                    Dictionary<string, string> replacements = new Dictionary<string, string>()
                    {
                        { "Adv 1", "Advanced1" },
                        { "Adv 2", "Advanced2" },
                        { "Md", "MD" },
                        { "Clm", "CLM" },
                        { "H Bridge", "H-Bridge" },
                        { "Wifi", "WiFi" }
                    };
                    // No replacement output contains another key, and no two keys overlap. So the
                    // result does not depend on the order in which the dictionary yields its
                    // pairs.
                    foreach (var pair in replacements)
                    {
                        inputString = inputString.Replace(pair.Key, pair.Value);
                    }


                    // Trim drops the trailing space left after the last word.
                    return inputString.Trim();
            }
            
        }

    }
}
