/*
 * Each hoist-controller operation becomes one blocking exchange: a request message addressed to
 * Address goes through Link.Send, and the reply, taken with an as-cast, is either mapped into a
 * model object or compared with what was sent. Most settings setters first read the current
 * values, so that a null field in the caller's object keeps the device's value, then write the
 * merged set and compare the echoed fields. They throw ConfigWriteException for settings and
 * DataWriteException for statistics, ids, clock and logs when the echo differs. Counter setters
 * read the whole array, overlay the given keys and write the full array back. Log readers fetch
 * the first and last ids, then request every id between them one at a time, reporting progress and
 * checking for cancellation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Valtabex.Core.Enums;
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Exceptions.Config;
using Valtabex.Core.Exceptions;
using Valtabex.Core.Model;
using Valtabex.Core.ModuleHandler;
using Valtabex.Core.ModuleHandler.Mpc.Clm;
using Valtabex.Core.ModuleHandler.Mpc.Trainer;
using Valtabex.Core.ModuleHandler.Mpc.WiFi;
using Valtabex.Core.Utils;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.Mpc;
using Valtabex.Message.Hoist.SharedThirdGenMpc;

namespace Valtabex.Core.Modules.MpcPlatform.Mpc
{
    /// <summary>
    /// Abstract MPC controller built on MpcBase, which supplies Address and Link. The class keeps
    /// no fields of its own, only constants, so each method is a self-contained round trip. The
    /// only ordering rules are the read-then-write sequences inside individual methods.
    /// </summary>
    public abstract class Mpc : MpcBase
    {
        #region Constants

        /// <summary>
        /// Length of the zero-filled array that ClearWeeklyStatistics writes, one slot per day in
        /// the last-week lift store.
        /// </summary>
        private const int DaysInWeek = 7;

        /// <summary>
        /// Passed as the second argument of the delete request for each of the four log types (CLM
        /// lift, error, trainer and WiFi error). The clear methods send no other value in that
        /// position.
        /// </summary>
        private const uint ClearLogsPin = 1234321;

        /// <summary>
        /// Equal to uint.MaxValue. A LAST query whose reply carries this LogId is treated as an
        /// empty log. The GetAll readers then return an empty list, and the clear methods take it
        /// as proof that deletion worked.
        /// </summary>
        private const uint InvalidLogId = 0xffffffff;

        #endregion

        #region Hoist Product Information

        /// <summary>
        /// Reads serial and product numbers in one round trip. Like the other readers here, it
        /// takes the reply with an as-cast, so a reply of another type becomes null and the next
        /// member access throws NullReferenceException rather than InvalidCastException.
        /// </summary>
        public ProductInfo GetHoistProductInfo()
        {
            GetHoistProductInfoMessage requestMessage = new GetHoistProductInfoMessage(Address);
            GetHoistProductInfoResponse responseMessage = Link.Send(requestMessage) as GetHoistProductInfoResponse;
            return new ProductInfo(
                hoistSerialNumber: responseMessage.SerialNumber,
                hoistProductNumber: responseMessage.ProductNumber);
        }

        /// <summary>
        /// Writes serial and/or product number; a null field in info keeps the stored value.
        /// Example: info with a new serial and a null product number sends the new serial together
        /// with the product number just read, so the request always carries two concrete values.
        /// </summary>
        public void SetHoistProductInfo(ProductInfo info)
        {
            // Get current hoist product info
            // Required for setting the hoist product info to ensure identical values on read back
            GetHoistProductInfoMessage requestGetSerial = new GetHoistProductInfoMessage(Address);
            // Supplies the fallback values for the ?? operators below. This extra round trip
            // happens even when both fields of info are set.
            GetHoistProductInfoResponse responseGetSerial = Link.Send(requestGetSerial) as GetHoistProductInfoResponse;

            SetHoistProductInfoMessage requestMessage = new SetHoistProductInfoMessage(
                Address,
                info.HoistSerialNumber ?? responseGetSerial.SerialNumber,
                info.HoistProductNumber ?? responseGetSerial.ProductNumber);

            // The device echoes the stored values in its reply, and the verification below uses
            // that echo, not a separate read, as the read-back.
            SetHoistProductInfoResponse responseMessage = Link.Send(requestMessage) as SetHoistProductInfoResponse;

            // Verify
            if (responseMessage.SerialNumber != requestMessage.SerialNumber
                || responseMessage.ProductNumber != requestMessage.ProductNumber)
            {
                // Carries both messages so the caller can see what was sent and what came back.
                // Nothing is retried or rolled back here.
                throw new ConfigWriteException(requestMessage, responseMessage);
            }
        }

        #endregion

        #region Hoist General Settings

        /// <summary>
        /// Maps the five general hoist settings from a single reply with no unit conversion.
        /// </summary>
        public HoistSettings GetHoistSettings()
        {
            GetHoistSettingsMessage requestMessage = new GetHoistSettingsMessage(Address);
            GetHoistSettingsResponse responseMessage = Link.Send(requestMessage) as GetHoistSettingsResponse;

            return new HoistSettings(
                swlKg: responseMessage.SwlKg,
                dualMotor: responseMessage.DualMotor,
                hoistType: responseMessage.Type,
                standbyTimeS: responseMessage.StandbyTimeS,
                twin: responseMessage.Twin);
        }

        /// <summary>
        /// Read-merge-write-verify over five fields: each null property in settings keeps the
        /// device's current value. All five echoed values are compared, so if the device stores any
        /// one of them differently, for example a different SwlKg, the whole call throws
        /// ConfigWriteException.
        /// </summary>
        public void SetHoistSettings(HoistSettings settings)
        {
            // Get current hoist settings
            // Required for setting the hoist settings to ensure identical values on read back
            GetHoistSettingsMessage requestGetSettings = new GetHoistSettingsMessage(Address);
            // Current values, used only as fallbacks for the null properties of settings.
            GetHoistSettingsResponse responseGetSettings = Link.Send(requestGetSettings) as GetHoistSettingsResponse;

            // The arguments are positional: SwlKg, DualMotor, Type, StandbyTimeS, Twin, the same
            // order as the HoistSettings constructor in GetHoistSettings. A swap here would still
            // pass verification, because the check compares the request's fields with the echo's
            // fields by name.
            SetHoistSettingsMessage requestMessage = new SetHoistSettingsMessage(
                Address,
                settings.SwlKg ?? responseGetSettings.SwlKg,
                settings.DualMotor ?? responseGetSettings.DualMotor,
                settings.Type ?? responseGetSettings.Type,
                settings.StandbyTimeS ?? responseGetSettings.StandbyTimeS,
                settings.Twin ?? responseGetSettings.Twin);

            SetHoistSettingsResponse responseMessage = Link.Send(requestMessage) as SetHoistSettingsResponse;

            // Verify
            if (responseMessage.SwlKg != requestMessage.SwlKg
                || responseMessage.DualMotor != requestMessage.DualMotor
                || responseMessage.Type != requestMessage.Type
                || responseMessage.StandbyTimeS != requestMessage.StandbyTimeS
                || responseMessage.Twin != requestMessage.Twin)
            {
                throw new ConfigWriteException(requestMessage, responseMessage);
            }
        }

        #endregion

        #region Statistics

        #region Service Counters

        /// <summary>
        /// Turns the reply's array into a dictionary keyed by position: element i becomes key
        /// (ServiceCounters)i. The enum cast accepts any int, so a reply longer than the enum gives
        /// keys with no named member instead of failing. An empty array gives an empty dictionary.
        /// </summary>
        internal Dictionary<ServiceCounters, uint> GetServiceCounters()
        {
            GetStoredServiceCountersMessage requestMessage = new GetStoredServiceCountersMessage(Address);
            GetStoredServiceCountersResponse responseMessage = Link.Send(requestMessage) as GetStoredServiceCountersResponse;

            Dictionary<ServiceCounters, uint> counters = new Dictionary<ServiceCounters, uint>();

            for (int i = 0; i < responseMessage.ServiceCounters.Length; ++i)
            {
                counters[(ServiceCounters)i] = responseMessage.ServiceCounters[i];
            }

            return counters;
        }

        /// <summary>
        /// Partial update of the service counter array. The method reads the full array, overwrites
        /// the entries named in serviceCounters, and writes the whole array back, so unmentioned
        /// counters keep the value they had at the moment of the read. Example: a read of [5, 9, 2]
        /// with an argument of {1: 0} sends [5, 0, 2]. A key that is absent from the read-back adds
        /// an extra value to the sent array.
        /// </summary>
        internal void SetServiceCounters(Dictionary<ServiceCounters, uint> serviceCounters)
        {
            // Read back array
            Dictionary<ServiceCounters, uint> counters = new Dictionary<ServiceCounters, uint>(this.GetServiceCounters());

            // Only keys present in the argument are touched, so an empty argument writes the
            // read-back array back unchanged.
            foreach (var serviceCounter in serviceCounters)
            {
                counters[serviceCounter.Key] = serviceCounters[serviceCounter.Key];
            }

            // Send updated array to MPC
            SetStoredServiceCountersMessage requestMessage = new SetStoredServiceCountersMessage(Address, counters.Values.ToArray());
            // The array sent here was built from counters.Values in the dictionary's enumeration
            // order. The code relies on that order matching the index order GetServiceCounters
            // used when filling the dictionary.
            SetStoredServiceCountersResponse responseMessage = Link.Send(requestMessage) as SetStoredServiceCountersResponse;

            // Verify
            for (int i = 0; i < responseMessage.ServiceCounters.Length; ++i)
            {
                // Each pass compares the complete sent array with the complete echoed array. A
                // difference in length or in any element raises DataWriteException with both
                // messages.
                if (!requestMessage.ServiceCounters.SequenceEqual(responseMessage.ServiceCounters))
                {
                    throw new DataWriteException(requestMessage, responseMessage);
                }
            }
        }

        #endregion

        #region Lift Counters

        /// <summary>
        /// Same position-to-key mapping as GetServiceCounters, but using Add. The keys are distinct
        /// loop indices, so Add never meets a duplicate here.
        /// </summary>
        internal Dictionary<LiftCounters, uint> GetTotalLifts()
        {
            GetStoredTotalLiftsMessage requestMessage = new GetStoredTotalLiftsMessage(Address);
            GetStoredTotalLiftsResponse responseMessage = Link.Send(requestMessage) as GetStoredTotalLiftsResponse;

            Dictionary<LiftCounters, uint> totalLifts = new Dictionary<LiftCounters, uint>();

            for (int i = 0; i < responseMessage.TotalLifts.Length; ++i)
            {
                totalLifts.Add((LiftCounters)i, responseMessage.TotalLifts[i]);
            }

            return totalLifts;
        }

        /// <summary>
        /// Read-overlay-write of the total lift counters, in the same way as SetServiceCounters.
        /// ClearWeeklyStatistics calls this with only LiftCounters.CLMCounter set to zero, so every
        /// other total-lift counter is resent with its read value.
        /// </summary>
        internal void SetTotalLifts(Dictionary<LiftCounters, uint> totalLifts)
        {
            // Read back array
            Dictionary<LiftCounters, uint> totalLiftsCounters = new Dictionary<LiftCounters, uint>(this.GetTotalLifts());

            foreach (var totalLift in totalLifts)
            {
                // Takes the entry's Value directly, which gives the same result as the key-lookup
                // form used by the sibling setters.
                totalLiftsCounters[totalLift.Key] = totalLift.Value;
            }

            // Send updated array to MPC
            SetStoredTotalLiftsMessage requestMessage = new SetStoredTotalLiftsMessage(Address, totalLiftsCounters.Values.ToArray());
            // The echo must repeat the full merged array for the verification below to pass.
            SetStoredTotalLiftsResponse responseMessage = Link.Send(requestMessage) as SetStoredTotalLiftsResponse;

            // Verify
            for (int i = 0; i < responseMessage.TotalLifts.Length; ++i)
            {
                if (!requestMessage.TotalLifts.SequenceEqual(responseMessage.TotalLifts))
                {
                    throw new DataWriteException(requestMessage, responseMessage);
                }
            }
        }

        /// <summary>
        /// Same shape as GetTotalLifts. The indexer is used instead of Add, which makes no
        /// difference because the indices are distinct.
        /// </summary>
        internal Dictionary<LiftCounters, uint> GetNormalizedLifts()
        {
            GetStoredNormalizedLiftsMessage requestMessage = new GetStoredNormalizedLiftsMessage(Address);
            GetStoredNormalizedLiftsResponse responseMessage = Link.Send(requestMessage) as GetStoredNormalizedLiftsResponse;

            Dictionary<LiftCounters, uint> normalizedLifts = new Dictionary<LiftCounters, uint>();

            for (int i = 0; i < responseMessage.NormalizedLifts.Length; ++i)
            {
                normalizedLifts[(LiftCounters)i] = responseMessage.NormalizedLifts[i];
            }

            return normalizedLifts;
        }

        /// <summary>
        /// Overlays the given normalized-lift entries on a fresh read and writes the full array,
        /// then compares the echo. Example: a read of [10, 4] with an argument of {0: 12} sends
        /// [12, 4].
        /// </summary>
        internal void SetNormalizedLifts(Dictionary<LiftCounters, uint> normalizedLifts)
        {
            // Read back array
            Dictionary<LiftCounters, uint> counters = new Dictionary<LiftCounters, uint>(this.GetNormalizedLifts());

            foreach (var normalizedLift in normalizedLifts)
            {
                counters[normalizedLift.Key] = normalizedLifts[normalizedLift.Key];
            }

            // Send updated array to MPC
            SetStoredNormalizedLiftsMessage requestMessage = new SetStoredNormalizedLiftsMessage(Address, counters.Values.ToArray());
            SetStoredNormalizedLiftsResponse responseMessage = Link.Send(requestMessage) as SetStoredNormalizedLiftsResponse;

            // Verify
            for (int i = 0; i < responseMessage.NormalizedLifts.Length; ++i)
            {
                if (!requestMessage.NormalizedLifts.SequenceEqual(responseMessage.NormalizedLifts))
                {
                    throw new DataWriteException(requestMessage, responseMessage);
                }
            }
        }

        /// <summary>
        /// Maps heavy-lift counters position by position to LiftCounters keys, like the other lift
        /// readers.
        /// </summary>
        internal Dictionary<LiftCounters, uint> GetHeavyLifts()
        {
            GetStoredHeavyLiftsMessage requestMessage = new GetStoredHeavyLiftsMessage(Address);
            GetStoredHeavyLiftsResponse responseMessage = Link.Send(requestMessage) as GetStoredHeavyLiftsResponse;

            Dictionary<LiftCounters, uint> heavyLifts = new Dictionary<LiftCounters, uint>();

            for (int i = 0; i < responseMessage.HeavyLifts.Length; ++i)
            {
                heavyLifts[(LiftCounters)i] = responseMessage.HeavyLifts[i];
            }

            return heavyLifts;
        }

        /// <summary>
        /// Read-overlay-write-verify for heavy-lift counters. Keys missing from heavyLifts are
        /// resent with the values just read.
        /// </summary>
        internal void SetHeavyLifts(Dictionary<LiftCounters, uint> heavyLifts)
        {
            // Read back array
            Dictionary<LiftCounters, uint> counters = new Dictionary<LiftCounters, uint>(this.GetHeavyLifts());

            foreach (var heavyLift in heavyLifts)
            {
                counters[heavyLift.Key] = heavyLifts[heavyLift.Key];
            }

            // Send updated array to MPC
            SetStoredHeavyLiftsMessage requestMessage = new SetStoredHeavyLiftsMessage(Address, counters.Values.ToArray());
            SetStoredHeavyLiftsResponse responseMessage = Link.Send(requestMessage) as SetStoredHeavyLiftsResponse;

            // Verify
            for (int i = 0; i < responseMessage.HeavyLifts.Length; ++i)
            {
                if (!requestMessage.HeavyLifts.SequenceEqual(responseMessage.HeavyLifts))
                {
                    throw new DataWriteException(requestMessage, responseMessage);
                }
            }
        }

        /// <summary>
        /// Maps overload-lift counters position by position to LiftCounters keys.
        /// </summary>
        internal Dictionary<LiftCounters, uint> GetOverloadLifts()
        {
            GetStoredOverloadLiftsMessage requestMessage = new GetStoredOverloadLiftsMessage(Address);
            GetStoredOverloadLiftsResponse responseMessage = Link.Send(requestMessage) as GetStoredOverloadLiftsResponse;

            Dictionary<LiftCounters, uint> overloadLifts = new Dictionary<LiftCounters, uint>();

            for (int i = 0; i < responseMessage.OverloadLifts.Length; ++i)
            {
                overloadLifts[(LiftCounters)i] = responseMessage.OverloadLifts[i];
            }

            return overloadLifts;
        }

        /// <summary>
        /// Same cycle for overload lifts: a fresh full read, the given keys overwritten, the full
        /// array written back, and the echo compared as a whole.
        /// </summary>
        internal void SetOverloadLifts(Dictionary<LiftCounters, uint> overloadLifts)
        {
            // Read back array
            Dictionary<LiftCounters, uint> counters = new Dictionary<LiftCounters, uint>(this.GetOverloadLifts());

            foreach (var overloadLift in overloadLifts)
            {
                counters[overloadLift.Key] = overloadLifts[overloadLift.Key];
            }

            // Send updated array to MPC
            SetStoredOverloadLiftsMessage requestMessage = new SetStoredOverloadLiftsMessage(Address, counters.Values.ToArray());
            SetStoredOverloadLiftsResponse responseMessage = Link.Send(requestMessage) as SetStoredOverloadLiftsResponse;

            // Verify
            for (int i = 0; i < responseMessage.OverloadLifts.Length; ++i)
            {
                if (!requestMessage.OverloadLifts.SequenceEqual(responseMessage.OverloadLifts))
                {
                    throw new DataWriteException(requestMessage, responseMessage);
                }
            }
        }

        /// <summary>
        /// Reads the scale taring counters from the ScaleTaringCounter field, keyed by the same
        /// LiftCounters positions as the lift counters.
        /// </summary>
        internal Dictionary<LiftCounters, uint> GetNumberOfTarings()
        {
            GetStoredScaleTaringCounterMessage requestMessage = new GetStoredScaleTaringCounterMessage(Address);
            GetStoredScaleTaringCounterResponse responseMessage = Link.Send(requestMessage) as GetStoredScaleTaringCounterResponse;

            Dictionary<LiftCounters, uint> tarings = new Dictionary<LiftCounters, uint>();

            for (int i = 0; i < responseMessage.ScaleTaringCounter.Length; ++i)
            {
                tarings[(LiftCounters)i] = responseMessage.ScaleTaringCounter[i];
            }

            return tarings;
        }

        /// <summary>
        /// Overlays the given taring counts on the read-back array and writes it back. Verification
        /// matches the other counter setters.
        /// </summary>
        internal void SetNumberOfTarings(Dictionary<LiftCounters, uint> tarings)
        {
            // Read back array
            Dictionary<LiftCounters, uint> toCountersback = new Dictionary<LiftCounters, uint>(this.GetNumberOfTarings());

            foreach (var taring in tarings)
            {
                // Entries in tarings replace the read values; keys not present in the read-back
                // extend the array that is sent.
                toCountersback[taring.Key] = taring.Value;
            }

            // Send updated array to MPC
            SetStoredScaleTaringCounterMessage requestMessage = new SetStoredScaleTaringCounterMessage(Address, toCountersback.Values.ToArray());
            SetStoredScaleTaringCounterResponse responseMessage = Link.Send(requestMessage) as SetStoredScaleTaringCounterResponse;

            // Verify
            for (int i = 0; i < responseMessage.ScaleTaringCounter.Length; ++i)
            {
                if (!requestMessage.ScaleTaringCounter.SequenceEqual(responseMessage.ScaleTaringCounter))
                {
                    throw new DataWriteException(requestMessage, responseMessage);
                }
            }
        }

        /// <summary>
        /// Each element of FirstLift is a Unix-time uint, converted to DateTime through
        /// UnixTimeHelper and keyed by its position as LiftCounters.
        /// </summary>
        internal Dictionary<LiftCounters, DateTime> GetFirstLiftDateTime()
        {
            GetStoredFirstLiftMessage requestMessage = new GetStoredFirstLiftMessage(Address);
            GetStoredFirstLiftResponse responseMessage = Link.Send(requestMessage) as GetStoredFirstLiftResponse;

            Dictionary<LiftCounters, DateTime> firstLift = new Dictionary<LiftCounters, DateTime>();

            for (int i = 0; i < responseMessage.FirstLift.Length; ++i)
            {
                firstLift[(LiftCounters)i] = UnixTimeHelper.ConvertToDateTime(responseMessage.FirstLift[i]);
            }

            return firstLift;
        }

        /// <summary>
        /// Dates go through the same read-overlay-write cycle as the counters but must be converted
        /// back to Unix time. Instead of taking Values in order, this method fills the array by
        /// casting each key to an index, so the positions do not depend on dictionary order.
        /// </summary>
        internal void SetFirstLiftDateTime(Dictionary<LiftCounters, DateTime> dates)
        {
            // Read back array
            Dictionary<LiftCounters, DateTime> datesBack = new Dictionary<LiftCounters, DateTime>(this.GetFirstLiftDateTime());

            // Replaces the read-back date for each given key; an empty argument resends the stored
            // dates unchanged.
            foreach (var date in dates)
            {
                datesBack[date.Key] = date.Value;
            }

            // Sized by the merged count, so every key's int value must lie in 0..Count-1. Example:
            // read-back keys 0, 1 and 2 plus an argument key 5 give Count 4, and writing slot 5
            // throws IndexOutOfRangeException.
            uint[] unixTime = new uint[datesBack.Count];

            foreach (var dt in datesBack)
            {
                // Example: read-back keys 0, 1 and 2 give a three-slot array. An argument that
                // only replaces key 1 keeps Count at 3 and puts its converted time into slot 1.
                unixTime[(int)dt.Key] = UnixTimeHelper.ConvertToUnixTime(dt.Value);
            }

            SetStoredFirstLiftMessage requestMessage = new SetStoredFirstLiftMessage(Address, unixTime);
            // The echo is compared in converted uint form, not as DateTime values.
            SetStoredFirstLiftResponse responseMessage = Link.Send(requestMessage) as SetStoredFirstLiftResponse;

            // Verify
            for (int i = 0; i < responseMessage.FirstLift.Length; ++i)
            {
                if (!requestMessage.FirstLift.SequenceEqual(responseMessage.FirstLift))
                {
                    throw new DataWriteException(requestMessage, responseMessage);
                }
            }
        }

        #endregion

        #region Service Settings

        /// <summary>
        /// Converts the three date fields from Unix time with UnixTimeHelper; Enabled is passed
        /// through as received.
        /// </summary>
        internal ServiceSettings GetServiceSettings()
        {
            GetServiceSettingsMessage requestMessage = new GetServiceSettingsMessage(Address);
            GetServiceSettingsResponse responseMessage = Link.Send(requestMessage) as GetServiceSettingsResponse;

            return new ServiceSettings(
                enabled: responseMessage.Enabled,
                nextServiceDate: UnixTimeHelper.ConvertToDateTime(responseMessage.NextServiceDate),
                lastServiceDate: UnixTimeHelper.ConvertToDateTime(responseMessage.LastServiceDate),
                expirationDate: UnixTimeHelper.ConvertToDateTime(responseMessage.ExpirationDate));
        }

        /// <summary>
        /// Null properties in serviceSettings keep the device's value. Non-null dates are converted
        /// to Unix time before merging, so each field reaches the message as a uint or bool.
        /// Example: setting only Enabled to false sends false with all three stored dates exactly
        /// as read.
        /// </summary>
        internal void SetServiceSettings(ServiceSettings serviceSettings)
        {
            // Get configuration from hoist
            GetServiceSettingsMessage requestGetMessage = new GetServiceSettingsMessage(Address);
            GetServiceSettingsResponse responseGetMessage = Link.Send(requestGetMessage) as GetServiceSettingsResponse;

            // Each merged value sits in a nullable local and is cast back for the message. The
            // fallback is the raw Unix-time value from the read, so an unchanged date never goes
            // through a DateTime round trip.
            bool? enabled = serviceSettings.Enabled ?? responseGetMessage.Enabled;
            uint? lastServiceDate = serviceSettings.LastServiceDate.HasValue ? UnixTimeHelper.ConvertToUnixTime(serviceSettings.LastServiceDate.Value) : responseGetMessage.LastServiceDate;
            uint? nextServiceDate = serviceSettings.NextServiceDate.HasValue ? UnixTimeHelper.ConvertToUnixTime(serviceSettings.NextServiceDate.Value) : responseGetMessage.NextServiceDate;
            uint? expirationDate = serviceSettings.ExpirationDate.HasValue ? UnixTimeHelper.ConvertToUnixTime(serviceSettings.ExpirationDate.Value) : responseGetMessage.ExpirationDate;

            // Send
            SetServiceSettingsMessage requestSetMessage = new SetServiceSettingsMessage(Address, (uint)lastServiceDate, (uint)nextServiceDate, (bool)enabled, (uint)expirationDate);
            // The constructor takes last service, next service, enabled, expiration, which differs
            // from the order of the locals above. A swap would go unnoticed by the verification,
            // because it compares each request field with the echo's field of the same name.
            SetServiceSettingsResponse responseSetMessage = Link.Send(requestSetMessage) as SetServiceSettingsResponse;

            // Verify
            if (requestSetMessage.LastServiceDate != responseSetMessage.LastServiceDate
                || requestSetMessage.NextServiceDate != responseSetMessage.NextServiceDate
                || requestSetMessage.Enabled != responseSetMessage.Enabled
                || requestSetMessage.ExpirationDate != responseSetMessage.ExpirationDate)
            {
                // Raised when any of the four echoed fields differs from what was sent.
                throw new DataWriteException(requestSetMessage, responseSetMessage);
            }
        }

        #endregion

        #region Hoist ID

        /// <summary>
        /// Trim('\0') strips NUL characters from both ends of the reply string, so a padded id such
        /// as "AB12\0\0" comes back as "AB12".
        /// </summary>
        internal string GetHoistId()
        {
            GetHoistIdMessage request = new GetHoistIdMessage(Address);
            GetHoistIdResponse response = Link.Send(request) as GetHoistIdResponse;
            return response.HoistId.Trim('\0');
        }

        /// <summary>
        /// Writes the id and then checks it with a separate get instead of the set reply.
        /// </summary>
        internal void SetHoistId(string id)
        {
            SetHoistIdMessage setRequest = new SetHoistIdMessage(Address, id);
            // The reply to the set is not inspected; the get below serves as the read-back.
            Link.Send(setRequest);

            GetHoistIdMessage getRequest = new GetHoistIdMessage(Address);
            // A fresh read of the stored id, used only for the comparison below.
            GetHoistIdResponse getResponse = Link.Send(getRequest) as GetHoistIdResponse;

            // Verify
            if (setRequest.HoistId != getResponse.HoistId)
            {
                // The comparison uses the raw HoistId from the get reply, not the trimmed form
                // that GetHoistId returns, so the two strings must match exactly, including any
                // padding.
                throw new DataWriteException(setRequest, getResponse);
            }
        }

        #endregion

        #region CLM Settings

        /// <summary>
        /// Maps the enabled flag and the converted expiration date from one reply.
        /// </summary>
        internal ClmSettings GetClmSettings()
        {
            GetClmSettingsMessage request = new GetClmSettingsMessage(Address);
            GetClmSettingsResponse response = Link.Send(request) as GetClmSettingsResponse;

            return new ClmSettings(
                enabled: response.Enabled,
                expirationDate: UnixTimeHelper.ConvertToDateTime(response.ExpirationDate));
        }

        /// <summary>
        /// Same merge and verification as SetServiceSettings, over two fields. A null Enabled or
        /// ExpirationDate keeps the device's value, and a given ExpirationDate is converted to Unix
        /// time first.
        /// </summary>
        internal void SetClmSettings(ClmSettings clmSettings)
        {
            // Get configuration from hoist
            GetClmSettingsMessage requestGetMessage = new GetClmSettingsMessage(Address);
            GetClmSettingsResponse responseGetMessage = Link.Send(requestGetMessage) as GetClmSettingsResponse;

            // Holds either the converted new date or the stored raw value; the (uint) cast below
            // unwraps it for the message.
            uint? expirationDate = clmSettings.ExpirationDate.HasValue ? UnixTimeHelper.ConvertToUnixTime(clmSettings.ExpirationDate.Value) : responseGetMessage.ExpirationDate;

            // Send
            SetClmSettingsMessage requestSetMessage = new SetClmSettingsMessage(Address, clmSettings.Enabled ?? responseGetMessage.Enabled, (uint)expirationDate);
            // The echoed Enabled and ExpirationDate must match the sent values exactly.
            SetClmSettingsResponse responseSetMessage = Link.Send(requestSetMessage) as SetClmSettingsResponse;

            // Verify
            if (requestSetMessage.Enabled != responseSetMessage.Enabled
                || requestSetMessage.ExpirationDate != responseSetMessage.ExpirationDate)
            {
                throw new DataWriteException(requestSetMessage, responseSetMessage);
            }
        }

        #endregion

        #region Hoist RTC

        /// <summary>
        /// Reads the device clock as a Unix-time value and converts it with UnixTimeHelper.
        /// </summary>
        internal DateTime GetHoistDateTime()
        {
            GetRtcMessage request = new GetRtcMessage(Address);
            GetRtcResponse response = Link.Send(request) as GetRtcResponse;
            return UnixTimeHelper.ConvertToDateTime(response.DateTimeSUnix);
        }

        /// <summary>
        /// Writes the clock without reading it first and verifies against the echoed value.
        /// </summary>
        internal void SetHoistDateTime(DateTime dateTime)
        {
            // The DateTime is converted once here, and the uint that results is what the
            // verification compares.
            SetRtcMessage request = new SetRtcMessage(Address, UnixTimeHelper.ConvertToUnixTime(dateTime));
            SetRtcResponse response = Link.Send(request) as SetRtcResponse;

            // Verify
            if (request.DateTimeSUnix != response.DateTimeSUnix)
            {
                // Thrown when the device echoes a different Unix-time value from the one sent.
                throw new DataWriteException(request, response);
            }
        }

        #endregion

        #region Lifts Last Week

        /// <summary>
        /// Sums the per-day values of the last-week store. The accumulator is a ushort, so totals
        /// above 65535 wrap unless the build enables overflow checking. Example: seven days of 100
        /// lifts each give 700. An empty array gives 0.
        /// </summary>
        internal ushort GetTotalLiftsLastWeek()
        {
            GetStoredLiftsLastWeekMessage requestMessage = new GetStoredLiftsLastWeekMessage(Address);
            GetStoredLiftsLastWeekResponse responseMessage = Link.Send(requestMessage) as GetStoredLiftsLastWeekResponse;

            ushort totalLiftsLastWeek = 0;

            foreach (var liftLastDay in responseMessage.LiftsLastWeek)
            {
                totalLiftsLastWeek += liftLastDay;
            }

            return totalLiftsLastWeek;
        }

        /// <summary>
        /// Returns the device's own weekly average; nothing is computed locally.
        /// </summary>
        internal ushort GetAvgLiftPerWeek()
        {
            AverageWeekMessage request = new AverageWeekMessage(Address);
            AverageWeekResponse response = Link.Send(request) as AverageWeekResponse;

            return response.AvgLiftWeek;
        }

        /// <summary>
        /// Clears two stores in sequence: the seven-slot last-week array, then the CLM entry of the
        /// total lifts. If the first write fails verification, the exception leaves the total lifts
        /// untouched. The second step is a full read-overlay-write through SetTotalLifts, which
        /// costs three more round trips.
        /// </summary>
        internal void ClearWeeklyStatistics()
        {
            // new ushort[DaysInWeek] holds seven zeros, and the device must echo exactly seven
            // zeros for the check below to pass.
            SetStoredLiftsLastWeekMessage requestMessage = new SetStoredLiftsLastWeekMessage(Address, new ushort[DaysInWeek]);
            SetStoredLiftsLastWeekResponse responseMessage = Link.Send(requestMessage) as SetStoredLiftsLastWeekResponse;

            // Verify
            for (int i = 0; i < responseMessage.LiftsLastWeek.Length; ++i)
            {
                // Compares the whole zero array with the whole echo on each pass.
                if (!requestMessage.LiftsLastWeek.SequenceEqual(responseMessage.LiftsLastWeek))
                {
                    throw new DataWriteException(requestMessage, responseMessage);
                }
            }

            // Set total lifts
            SetTotalLifts(new Dictionary<LiftCounters, uint> { { LiftCounters.CLMCounter, 0 } });
        }

        #endregion

        #endregion

        #region Hoist Logs

        /// <summary>
        /// Sends the delete request, then confirms with a LAST query. The log counts as cleared
        /// only when that query reports InvalidLogId.
        /// </summary>
        public void ClearAllCLMLiftLogs()
        {
            // The delete reply is kept only for the exception below; its content is not checked.
            DeleteLogLiftMessage requestMessage = new DeleteLogLiftMessage(Address, ClearLogsPin);
            DeleteLogLiftResponse responseMessage = Link.Send(requestMessage) as DeleteLogLiftResponse;

            // Verify
            GetLogLiftMessage requestGetMessage = new GetLogLiftMessage(
                Address,
                0,
                GmProtocolGetLogMethod.GET_LOG_METHOD_LAST);

            GetLogLiftResponse responseGetMessage = Link.Send(requestGetMessage) as GetLogLiftResponse;

            // Any real id still reported as the newest entry means the delete did not take effect.
            if (responseGetMessage.LogId != InvalidLogId)
            {
                // The exception carries the delete messages, not the query that detected the
                // failure.
                throw new DataWriteException(requestMessage, responseMessage);
            }
        }

        /// <summary>
        /// Collects every CLM lift log entry from the first id to the last id, one request per id,
        /// oldest first. Both boundary queries are sent before the empty check, so an empty log
        /// still costs two round trips.
        /// </summary>
        public IReadOnlyList<CLMLiftLogEntryMpc> GetAllCLMLiftLogs(LogStatusEventHandler? eventHandler = null, CancellationToken token = default)
        {
            List<CLMLiftLogEntryMpc> logEntries = new List<CLMLiftLogEntryMpc>();

            // Newest log...
            GetLogLiftMessage requestMessageNewest = new GetLogLiftMessage(Address, 0, GmProtocolGetLogMethod.GET_LOG_METHOD_LAST);
            GetLogLiftResponse responseMessageNewest = Link.Send(requestMessageNewest) as GetLogLiftResponse;

            // ...compare with oldest log
            GetLogLiftMessage requestMessageOldest = new GetLogLiftMessage(Address, 0, GmProtocolGetLogMethod.GET_LOG_METHOD_FIRST);
            GetLogLiftResponse responseMessageOldest = Link.Send(requestMessageOldest) as GetLogLiftResponse;

            // Only the newest id is tested: a LAST reply of InvalidLogId means the log holds no
            // entries.
            if (responseMessageNewest.LogId == InvalidLogId)
            {
                // Returns the empty list; the event handler is never invoked in this case.
                return logEntries;
            }

            // Inclusive size of the id range. Example: oldest 40 and newest 44 give 44 - 40 + 1 =
            // 5 entries. The subtraction is unsigned, so it depends on the oldest id not exceeding
            // the newest.
            uint totalNumberOfEntries = responseMessageNewest.LogId - responseMessageOldest.LogId + 1;

            // Iterate through all clm lift logs...
            for (uint i = responseMessageOldest.LogId; i <= responseMessageNewest.LogId; ++i)
            {
                // ...processed logs:
                if (eventHandler != null)
                {
                    // Invoked before each fetch, so currentLog runs from 0 to total-1 and never
                    // reaches totalLogs. With the example above, the calls report 0/5 through 4/5.
                    eventHandler.Invoke(currentLog: (int)(i - responseMessageOldest.LogId), totalLogs: (int)totalNumberOfEntries);
                }

                // Each entry is requested by id with the ID method.
                GetLogLiftMessage requestMessage = new GetLogLiftMessage(Address, i, GmProtocolGetLogMethod.GET_LOG_METHOD_ID);
                GetLogLiftResponse responseMessage = Link.Send(requestMessage) as GetLogLiftResponse;

                // The stored LogId is the one the device reports, not the loop counter i.
                logEntries.Add(new CLMLiftLogEntryMpc(
                   logId: responseMessage.LogId,
                   logTimeFinished: UnixTimeHelper.ConvertToDateTime(responseMessage.LogTime),
                   weightG: responseMessage.WeightG,
                   distanceMm: responseMessage.AbsDistanceMm,
                   durationMs: responseMessage.DurationMs,
                   logType: responseMessage.LogEntryType));

                // Checked after the entry is added. Cancellation throws OperationCanceledException
                // and drops the partial list. A token that is already cancelled still lets the
                // first entry be fetched.
                token.ThrowIfCancellationRequested();
            }

            // Entries are in ascending id order because the loop counts upward from the oldest id.
            return logEntries;
        }

        /// <summary>
        /// Fetches one lift log by id and maps the same fields as GetAllCLMLiftLogs. The entry
        /// carries the LogId from the reply.
        /// </summary>
        internal CLMLiftLogEntryMpc GetLiftLog(uint logId)
        {
            GetLogLiftMessage requestMessageNewest = new GetLogLiftMessage(Address, logId, GmProtocolGetLogMethod.GET_LOG_METHOD_ID);
            GetLogLiftResponse responseMessageNewest = Link.Send(requestMessageNewest) as GetLogLiftResponse;

            return new CLMLiftLogEntryMpc(
                   logId: responseMessageNewest.LogId,
                   logTimeFinished: UnixTimeHelper.ConvertToDateTime(responseMessageNewest.LogTime),
                   weightG: responseMessageNewest.WeightG,
                   distanceMm: responseMessageNewest.AbsDistanceMm,
                   durationMs: responseMessageNewest.DurationMs,
                   logType: responseMessageNewest.LogEntryType);
        }

        /// <summary>
        /// Uses the same LAST query the readers and clear method use as an emptiness test, so on an
        /// empty log the returned entry's LogId is InvalidLogId.
        /// </summary>
        internal CLMLiftLogEntryMpc GetLatestLiftLog()
        {
            GetLogLiftMessage requestMessageNewest = new GetLogLiftMessage(Address, 0, GmProtocolGetLogMethod.GET_LOG_METHOD_LAST);
            GetLogLiftResponse responseMessageNewest = Link.Send(requestMessageNewest) as GetLogLiftResponse;

            return new CLMLiftLogEntryMpc(
                   logId: responseMessageNewest.LogId,
                   logTimeFinished: UnixTimeHelper.ConvertToDateTime(responseMessageNewest.LogTime),
                   weightG: responseMessageNewest.WeightG,
                   distanceMm: responseMessageNewest.AbsDistanceMm,
                   durationMs: responseMessageNewest.DurationMs,
                   logType: responseMessageNewest.LogEntryType);
        }

        /// <summary>
        /// Despite the variable names, the query uses the FIRST method, so this returns the oldest
        /// stored lift log.
        /// </summary>
        internal CLMLiftLogEntryMpc GetFirstLiftLog()
        {
            GetLogLiftMessage requestMessageNewest = new GetLogLiftMessage(Address, 0, GmProtocolGetLogMethod.GET_LOG_METHOD_FIRST);
            GetLogLiftResponse responseMessageNewest = Link.Send(requestMessageNewest) as GetLogLiftResponse;

            return new CLMLiftLogEntryMpc(
                   logId: responseMessageNewest.LogId,
                   logTimeFinished: UnixTimeHelper.ConvertToDateTime(responseMessageNewest.LogTime),
                   weightG: responseMessageNewest.WeightG,
                   distanceMm: responseMessageNewest.AbsDistanceMm,
                   durationMs: responseMessageNewest.DurationMs,
                   logType: responseMessageNewest.LogEntryType);
        }

        /// <summary>
        /// Converts each active notification, in reply order, with an explicit cast to
        /// MpcScNotificationPublic. An empty reply gives an empty list.
        /// </summary>
        internal List<MpcScNotificationPublic> GetNotificationStatus()
        {
            GetNotificationStatusMessage requestMessage = new GetNotificationStatusMessage(Address);
            GetNotificationStatusResponse responseMessage = Link.Send(requestMessage) as GetNotificationStatusResponse;

            List<MpcScNotificationPublic> list = new List<MpcScNotificationPublic>();

            foreach (NotificationPublic notification in responseMessage.ActiveNotifications)
            {
                list.Add((MpcScNotificationPublic)notification);
            }
            
            return list;
        }

        /// <summary>
        /// Same walk as GetAllCLMLiftLogs, over the error log. The handler parameter has no default
        /// here, but a null argument is still accepted because of the null check inside the loop.
        /// </summary>
        public IReadOnlyList<ErrorLogEntry> GetAllErrorLogs(LogStatusEventHandler eventHandler, CancellationToken token = default)
        {
            List<ErrorLogEntry> logEntries = new List<ErrorLogEntry>();

            // Newest log...
            GetLogErrorMessage requestMessageNewest = new GetLogErrorMessage(Address, 0, GmProtocolGetLogMethod.GET_LOG_METHOD_LAST);
            GetLogErrorResponse responseMessageNewest = Link.Send(requestMessageNewest) as GetLogErrorResponse;

            // ...compare with oldest log
            GetLogErrorMessage requestMessageOldest = new GetLogErrorMessage(Address, 0, GmProtocolGetLogMethod.GET_LOG_METHOD_FIRST);
            GetLogErrorResponse responseMessageOldest = Link.Send(requestMessageOldest) as GetLogErrorResponse;

            // An empty error log yields an empty list after the two boundary queries.
            if (responseMessageNewest.LogId == InvalidLogId)
            {
                return logEntries;
            }

            // Example: oldest 7 and newest 7 give a count of 1, so the loop below runs once.
            uint totalNumberOfEntries = responseMessageNewest.LogId - responseMessageOldest.LogId + 1;

            // Iterate through all error logs...
            for (uint i = responseMessageOldest.LogId; i <= responseMessageNewest.LogId; ++i)
            {
                // ...processed logs:
                if (eventHandler != null)
                {
                    // Progress is reported before the entry is fetched, with a zero-based
                    // position.
                    eventHandler.Invoke(currentLog: (int)(i - responseMessageOldest.LogId), totalLogs: (int)totalNumberOfEntries);
                }

                GetLogErrorMessage requestMessage = new GetLogErrorMessage(Address, i, GmProtocolGetLogMethod.GET_LOG_METHOD_ID);
                GetLogErrorResponse responseMessage = Link.Send(requestMessage) as GetLogErrorResponse;

                // Notification and Source are cast from the reply's values to the MpcSc enum
                // types; Present is passed through.
                logEntries.Add(new ErrorLogEntry(
                   logId: responseMessage.LogId,
                   logDateTime: UnixTimeHelper.ConvertToDateTime(responseMessage.LogTime),
                   notification: (MpcScNotificationPublic)responseMessage.Notification,
                   source: (MpcScNotificationSource)responseMessage.Source,
                   present: responseMessage.Present));

                // Cancellation is checked only between entries, never in the middle of a request.
                token.ThrowIfCancellationRequested();
            }

            return logEntries;
        }

        /// <summary>
        /// Clears the error log and confirms with a LAST query that must return InvalidLogId, in
        /// the same way ClearAllCLMLiftLogs does for lift logs.
        /// </summary>
        public void ClearAllErrorLogs()
        {
            DeleteLogErrorMessage requestMessage = new DeleteLogErrorMessage(Address, ClearLogsPin);
            DeleteLogErrorResponse responseMessage = Link.Send(requestMessage) as DeleteLogErrorResponse;

            // Verify
            GetLogErrorMessage requestGetMessage = new GetLogErrorMessage(
                Address,
                0,
                GmProtocolGetLogMethod.GET_LOG_METHOD_LAST);

            GetLogErrorResponse responseGetMessage = Link.Send(requestGetMessage) as GetLogErrorResponse;

            // A remaining entry raises DataWriteException carrying the delete request and reply.
            if (responseGetMessage.LogId != InvalidLogId)
            {
                throw new DataWriteException(requestMessage, responseMessage);
            }
        }

        /// <summary>
        /// Fetches one error log by id, with the same field mapping and enum casts as
        /// GetAllErrorLogs.
        /// </summary>
        internal ErrorLogEntry GetErrorLog(uint logId)
        {
            GetLogErrorMessage requestMessageNewest = new GetLogErrorMessage(Address, logId, GmProtocolGetLogMethod.GET_LOG_METHOD_ID);
            GetLogErrorResponse responseMessageNewest = Link.Send(requestMessageNewest) as GetLogErrorResponse;

            return new ErrorLogEntry(
                   logId: responseMessageNewest.LogId,
                   logDateTime: UnixTimeHelper.ConvertToDateTime(responseMessageNewest.LogTime),
                   notification: (MpcScNotificationPublic)responseMessageNewest.Notification,
                   source: (MpcScNotificationSource)responseMessageNewest.Source,
                   present: responseMessageNewest.Present);
        }

        /// <summary>
        /// LAST query; on an empty log the entry's LogId is InvalidLogId.
        /// </summary>
        internal ErrorLogEntry GetLatestErrorLog()
        {
            GetLogErrorMessage requestMessageNewest = new GetLogErrorMessage(Address, 0, GmProtocolGetLogMethod.GET_LOG_METHOD_LAST);
            GetLogErrorResponse responseMessageNewest = Link.Send(requestMessageNewest) as GetLogErrorResponse;

            return new ErrorLogEntry(
                   logId: responseMessageNewest.LogId,
                   logDateTime: UnixTimeHelper.ConvertToDateTime(responseMessageNewest.LogTime),
                   notification: (MpcScNotificationPublic)responseMessageNewest.Notification,
                   source: (MpcScNotificationSource)responseMessageNewest.Source,
                   present: responseMessageNewest.Present);
        }

        /// <summary>
        /// Despite the variable names, this uses the FIRST method and returns the oldest error log.
        /// </summary>
        internal ErrorLogEntry GetFirstErrorLog()
        {
            GetLogErrorMessage requestMessageNewest = new GetLogErrorMessage(Address, 0, GmProtocolGetLogMethod.GET_LOG_METHOD_FIRST);
            GetLogErrorResponse responseMessageNewest = Link.Send(requestMessageNewest) as GetLogErrorResponse;

            return new ErrorLogEntry(
                   logId: responseMessageNewest.LogId,
                   logDateTime: UnixTimeHelper.ConvertToDateTime(responseMessageNewest.LogTime),
                   notification: (MpcScNotificationPublic)responseMessageNewest.Notification,
                   source: (MpcScNotificationSource)responseMessageNewest.Source,
                   present: responseMessageNewest.Present);
        }

        /// <summary>
        /// Trainer log walk. Each entry maps weight, duration in seconds, and both batteries' state
        /// and end voltage.
        /// </summary>
        public IReadOnlyList<TrainerLogEntry> GetAllTrainerLogs(LogStatusEventHandler eventHandler, CancellationToken token = default)
        {
            List<TrainerLogEntry> logEntries = new List<TrainerLogEntry>();

            // Newest log...
            GetLogTrainerMessage requestMessageNewest = new GetLogTrainerMessage(Address, 0, GmProtocolGetLogMethod.GET_LOG_METHOD_LAST);
            GetLogTrainerResponse responseMessageNewest = Link.Send(requestMessageNewest) as GetLogTrainerResponse;

            // ...compare with oldest log
            GetLogTrainerMessage requestMessageOldest = new GetLogTrainerMessage(Address, 0, GmProtocolGetLogMethod.GET_LOG_METHOD_FIRST);
            GetLogTrainerResponse responseMessageOldest = Link.Send(requestMessageOldest) as GetLogTrainerResponse;

            // A LAST reply of InvalidLogId stops the walk before any entry request is sent.
            if (responseMessageNewest.LogId == InvalidLogId)
            {
                return logEntries;
            }

            // Example: a single stored entry gives oldest == newest and a count of 1, so the loop
            // runs once.
            uint totalNumberOfEntries = responseMessageNewest.LogId - responseMessageOldest.LogId + 1;

            // Iterate through all trainer logs...
            for (uint i = responseMessageOldest.LogId; i <= responseMessageNewest.LogId; ++i)
            {
                // ...processed logs:
                if (eventHandler != null)
                {
                    eventHandler.Invoke(currentLog: (int)(i - responseMessageOldest.LogId), totalLogs: (int)totalNumberOfEntries);
                }

                GetLogTrainerMessage requestMessage = new GetLogTrainerMessage(Address, i, GmProtocolGetLogMethod.GET_LOG_METHOD_ID);
                GetLogTrainerResponse responseMessage = Link.Send(requestMessage) as GetLogTrainerResponse;

                // Duration comes in seconds here, unlike the millisecond duration of the lift
                // logs.
                logEntries.Add(new TrainerLogEntry(
                   logId: responseMessage.LogId,
                   logTimeFinished: UnixTimeHelper.ConvertToDateTime(responseMessage.LogTime),
                   weightG: responseMessage.WeightG,
                   durationS: responseMessage.DurationS,
                   battery1State: responseMessage.Battery1State,
                   battery1EndVoltageMv: responseMessage.Battery1EndVoltageMv,
                   battery2State: responseMessage.Battery2State,
                   battery2EndVoltageMv: responseMessage.Battery2EndVoltageMv));

                // Throws OperationCanceledException after the current entry, and the partial list
                // is lost.
                token.ThrowIfCancellationRequested();
            }

            return logEntries;
        }

        /// <summary>
        /// Clears the trainer log and confirms with a LAST query that must report InvalidLogId.
        /// </summary>
        public void ClearAllTrainerLogs()
        {
            DeleteLogTrainerMessage requestMessage = new DeleteLogTrainerMessage(Address, ClearLogsPin);
            DeleteLogTrainerResponse responseMessage = Link.Send(requestMessage) as DeleteLogTrainerResponse;

            // Verify
            GetLogTrainerMessage requestGetMessage = new GetLogTrainerMessage(
                Address,
                0,
                GmProtocolGetLogMethod.GET_LOG_METHOD_LAST);

            GetLogTrainerResponse responseGetMessage = Link.Send(requestGetMessage) as GetLogTrainerResponse;

            if (responseGetMessage.LogId != InvalidLogId)
            {
                throw new DataWriteException(requestMessage, responseMessage);
            }
        }

        /// <summary>
        /// Fetches one trainer log by id, with the same mapping as GetAllTrainerLogs.
        /// </summary>
        internal TrainerLogEntry GetTrainerLog(uint logId)
        {
            GetLogTrainerMessage requestMessageNewest = new GetLogTrainerMessage(Address, logId, GmProtocolGetLogMethod.GET_LOG_METHOD_ID);
            GetLogTrainerResponse responseMessageNewest = Link.Send(requestMessageNewest) as GetLogTrainerResponse;

            return new TrainerLogEntry(
                   logId: responseMessageNewest.LogId,
                   logTimeFinished: UnixTimeHelper.ConvertToDateTime(responseMessageNewest.LogTime),
                   weightG: responseMessageNewest.WeightG,
                   durationS: responseMessageNewest.DurationS,
                   battery1State: responseMessageNewest.Battery1State,
                   battery1EndVoltageMv: responseMessageNewest.Battery1EndVoltageMv,
                   battery2State: responseMessageNewest.Battery2State,
                   battery2EndVoltageMv: responseMessageNewest.Battery2EndVoltageMv);
        }

        /// <summary>
        /// LAST query for the newest trainer entry; on an empty log the LogId is InvalidLogId.
        /// </summary>
        internal TrainerLogEntry GetLatestTrainerLog()
        {
            GetLogTrainerMessage requestMessageNewest = new GetLogTrainerMessage(Address, 0, GmProtocolGetLogMethod.GET_LOG_METHOD_LAST);
            GetLogTrainerResponse responseMessageNewest = Link.Send(requestMessageNewest) as GetLogTrainerResponse;

            return new TrainerLogEntry(
                   logId: responseMessageNewest.LogId,
                   logTimeFinished: UnixTimeHelper.ConvertToDateTime(responseMessageNewest.LogTime),
                   weightG: responseMessageNewest.WeightG,
                   durationS: responseMessageNewest.DurationS,
                   battery1State: responseMessageNewest.Battery1State,
                   battery1EndVoltageMv: responseMessageNewest.Battery1EndVoltageMv,
                   battery2State: responseMessageNewest.Battery2State,
                   battery2EndVoltageMv: responseMessageNewest.Battery2EndVoltageMv);
        }

        /// <summary>
        /// Despite the variable names, this uses the FIRST method and returns the oldest trainer
        /// log.
        /// </summary>
        internal TrainerLogEntry GetFirstTrainerLog()
        {
            GetLogTrainerMessage requestMessageNewest = new GetLogTrainerMessage(Address, 0, GmProtocolGetLogMethod.GET_LOG_METHOD_FIRST);
            GetLogTrainerResponse responseMessageNewest = Link.Send(requestMessageNewest) as GetLogTrainerResponse;

            return new TrainerLogEntry(
                   logId: responseMessageNewest.LogId,
                   logTimeFinished: UnixTimeHelper.ConvertToDateTime(responseMessageNewest.LogTime),
                   weightG: responseMessageNewest.WeightG,
                   durationS: responseMessageNewest.DurationS,
                   battery1State: responseMessageNewest.Battery1State,
                   battery1EndVoltageMv: responseMessageNewest.Battery1EndVoltageMv,
                   battery2State: responseMessageNewest.Battery2State,
                   battery2EndVoltageMv: responseMessageNewest.Battery2EndVoltageMv);
        }

        /// <summary>
        /// WiFi error log walk. The four radio fields come from the reply's Status sub-object
        /// rather than from the reply itself.
        /// </summary>
        public IReadOnlyList<WiFiErrorLogEntry> GetAllWiFiErrorLogs(LogStatusEventHandler eventHandler, CancellationToken token = default)
        {
            List<WiFiErrorLogEntry> logEntries = new List<WiFiErrorLogEntry>();

            // Newest log...
            GetLogWifiErrorMessage requestMessageNewest = new GetLogWifiErrorMessage(Address, 0, GmProtocolGetLogMethod.GET_LOG_METHOD_LAST);
            GetLogWifiErrorResponse responseMessageNewest = Link.Send(requestMessageNewest) as GetLogWifiErrorResponse;

            // ...compare with oldest log
            GetLogWifiErrorMessage requestMessageOldest = new GetLogWifiErrorMessage(Address, 0, GmProtocolGetLogMethod.GET_LOG_METHOD_FIRST);
            GetLogWifiErrorResponse responseMessageOldest = Link.Send(requestMessageOldest) as GetLogWifiErrorResponse;

            // The emptiness test is the same as for the other logs: a newest id equal to
            // InvalidLogId.
            if (responseMessageNewest.LogId == InvalidLogId)
            {
                return logEntries;
            }

            uint totalNumberOfEntries = responseMessageNewest.LogId - responseMessageOldest.LogId + 1;

            // Iterate through all WiFi error logs...
            for (uint i = responseMessageOldest.LogId; i <= responseMessageNewest.LogId; ++i)
            {
                // ...processed logs:
                if (eventHandler != null)
                {
                    eventHandler.Invoke(currentLog: (int)(i - responseMessageOldest.LogId), totalLogs: (int)totalNumberOfEntries);
                }

                GetLogWifiErrorMessage requestMessage = new GetLogWifiErrorMessage(Address, i, GmProtocolGetLogMethod.GET_LOG_METHOD_ID);
                GetLogWifiErrorResponse responseMessage = Link.Send(requestMessage) as GetLogWifiErrorResponse;

                // The timestamp is converted with UnixTimeHelper; the rest is copied from Status.
                logEntries.Add(new WiFiErrorLogEntry(
                   logId: responseMessage.LogId,
                   logDateTime: UnixTimeHelper.ConvertToDateTime(responseMessage.LogTime),
                   wirelessEvent: responseMessage.Status.WirelessEvent,
                   rsiStatus: responseMessage.Status.RsiStatus,
                   rssiLevel: responseMessage.Status.RssiLevel,
                   channel: responseMessage.Status.Channel));

                token.ThrowIfCancellationRequested();
            }

            return logEntries;
        }

        /// <summary>
        /// Clears the WiFi error log and verifies with a LAST query that must return InvalidLogId.
        /// </summary>
        public void ClearAllWiFiErrorLogs()
        {
            DeleteLogWifiErrorMessage requestMessage = new DeleteLogWifiErrorMessage(Address, ClearLogsPin);
            DeleteLogWifiErrorResponse responseMessage = Link.Send(requestMessage) as DeleteLogWifiErrorResponse;

            // Verify
            GetLogWifiErrorMessage requestGetMessage = new GetLogWifiErrorMessage(
                Address,
                0,
                GmProtocolGetLogMethod.GET_LOG_METHOD_LAST);

            GetLogWifiErrorResponse responseGetMessage = Link.Send(requestGetMessage) as GetLogWifiErrorResponse;

            if (responseGetMessage.LogId != InvalidLogId)
            {
                throw new DataWriteException(requestMessage, responseMessage);
            }
        }

        /// <summary>
        /// Fetches one WiFi error log by id, reading its fields from Status.
        /// </summary>
        internal WiFiErrorLogEntry GetWiFiErrorLog(uint logId)
        {
            GetLogWifiErrorMessage requestMessageNewest = new GetLogWifiErrorMessage(Address, logId, GmProtocolGetLogMethod.GET_LOG_METHOD_ID);
            GetLogWifiErrorResponse responseMessageNewest = Link.Send(requestMessageNewest) as GetLogWifiErrorResponse;

            return new WiFiErrorLogEntry(
                   logId: responseMessageNewest.LogId,
                   logDateTime: UnixTimeHelper.ConvertToDateTime(responseMessageNewest.LogTime),
                   wirelessEvent: responseMessageNewest.Status.WirelessEvent,
                   rsiStatus: responseMessageNewest.Status.RsiStatus,
                   rssiLevel: responseMessageNewest.Status.RssiLevel,
                   channel: responseMessageNewest.Status.Channel);
        }

        /// <summary>
        /// LAST query; an empty log gives an entry whose LogId is InvalidLogId.
        /// </summary>
        internal WiFiErrorLogEntry GetLatestWiFiErrorLog()
        {
            GetLogWifiErrorMessage requestMessageNewest = new GetLogWifiErrorMessage(Address, 0, GmProtocolGetLogMethod.GET_LOG_METHOD_LAST);
            GetLogWifiErrorResponse responseMessageNewest = Link.Send(requestMessageNewest) as GetLogWifiErrorResponse;

            return new WiFiErrorLogEntry(
                   logId: responseMessageNewest.LogId,
                   logDateTime: UnixTimeHelper.ConvertToDateTime(responseMessageNewest.LogTime),
                   wirelessEvent: responseMessageNewest.Status.WirelessEvent,
                   rsiStatus: responseMessageNewest.Status.RsiStatus,
                   rssiLevel: responseMessageNewest.Status.RssiLevel,
                   channel: responseMessageNewest.Status.Channel);
        }

        /// <summary>
        /// Despite the variable names, this uses the FIRST method and returns the oldest WiFi error
        /// log.
        /// </summary>
        internal WiFiErrorLogEntry GetFirstWiFiErrorLog()
        {
            GetLogWifiErrorMessage requestMessageNewest = new GetLogWifiErrorMessage(Address, 0, GmProtocolGetLogMethod.GET_LOG_METHOD_FIRST);
            GetLogWifiErrorResponse responseMessageNewest = Link.Send(requestMessageNewest) as GetLogWifiErrorResponse;

            return new WiFiErrorLogEntry(
                   logId: responseMessageNewest.LogId,
                   logDateTime: UnixTimeHelper.ConvertToDateTime(responseMessageNewest.LogTime),
                   wirelessEvent: responseMessageNewest.Status.WirelessEvent,
                   rsiStatus: responseMessageNewest.Status.RsiStatus,
                   rssiLevel: responseMessageNewest.Status.RssiLevel,
                   channel: responseMessageNewest.Status.Channel);
        }

        #endregion

        #region Default Settings

        /// <summary>
        /// Sends the default-settings command without reading the reply, so no confirmation is made
        /// here. Settings read afterwards show whatever the device applied.
        /// </summary>
        internal void DefaultSettings()
        {
            DefaultSettingsMessage requestMessage = new DefaultSettingsMessage(Address);
            Link.Send(requestMessage);
        }

        #endregion

        #region Battery Configuration

        /// <summary>
        /// Sends the reset without reading the reply; nothing is verified.
        /// </summary>
        internal void ResetBatteryStates()
        {
            ResetBatteryStatesMessage requestMessage = new ResetBatteryStatesMessage(Address);
            Link.Send(requestMessage);
        }

        #endregion

        #region Scale Configuration

        /// <summary>
        /// Maps the scale type and the converted expiration date from one reply.
        /// </summary>
        public ScaleSettings GetScaleSettings()
        {
            GetScaleSettingsMessage requestMessage = new GetScaleSettingsMessage(Address);
            GetScaleSettingsResponse responseMessage = Link.Send(requestMessage) as GetScaleSettingsResponse;

            return new ScaleSettings(
                scaleType: responseMessage.ScaleType,
                expirationDate: UnixTimeHelper.ConvertToDateTime(responseMessage.ExpirationDate));
        }

        /// <summary>
        /// Read-merge-write-verify for two fields. A null ScaleType or ExpirationDate keeps the
        /// device's value, and a given date is converted to Unix time before merging.
        /// </summary>
        public void SetScaleSettings(ScaleSettings scaleSettings)
        {
            // Get configuration from hoist
            GetScaleSettingsMessage requestGetMessage = new GetScaleSettingsMessage(Address);
            GetScaleSettingsResponse responseGetMessage = Link.Send(requestGetMessage) as GetScaleSettingsResponse;

            // Holds either the converted new date or the raw stored value; the cast below unwraps
            // it.
            uint? expirationDate = scaleSettings.ExpirationDate.HasValue ? UnixTimeHelper.ConvertToUnixTime(scaleSettings.ExpirationDate.Value) : responseGetMessage.ExpirationDate;

            // Send
            SetScaleSettingsMessage requestSetMessage = new SetScaleSettingsMessage(Address, scaleSettings.ScaleType ?? responseGetMessage.ScaleType, (uint)expirationDate);
            // Both echoed fields must equal the sent values, or ConfigWriteException follows.
            SetScaleSettingsResponse responseSetMessage = Link.Send(requestSetMessage) as SetScaleSettingsResponse;

            // Verify
            if (responseSetMessage.ScaleType != requestSetMessage.ScaleType
                || responseSetMessage.ExpirationDate != requestSetMessage.ExpirationDate)
            {
                throw new ConfigWriteException(requestSetMessage, responseSetMessage);
            }
        }

        #endregion

        #region Lift Settings

        /// <summary>
        /// The lift speed is carried in the lift-settings message, and only its NormalSpeedMmPerS
        /// field is returned.
        /// </summary>
        public UInt16 GetLiftSpeedMillimetersPerSecond()
        {
            GetLiftSettingsMessage requestMessage = new GetLiftSettingsMessage(Address);
            GetLiftSettingsResponse responseMessage = Link.Send(requestMessage) as GetLiftSettingsResponse;
            return responseMessage.NormalSpeedMmPerS;
        }

        /// <summary>
        /// Writes without reading first, because the set message carries only the speed. The echo
        /// must return the same value.
        /// </summary>
        public void SetLiftSpeedMillimetersPerSecond(UInt16 speed)
        {
            SetLiftSettingsMessage requestMessage = new SetLiftSettingsMessage(Address, speed);
            SetLiftSettingsResponse responseMessage = Link.Send(requestMessage) as SetLiftSettingsResponse;
            // Any other echoed speed, for example one the device has limited, raises
            // ConfigWriteException.
            if (responseMessage.NormalSpeedMmPerS != requestMessage.NormalSpeedMmPerS)
            {
                throw new ConfigWriteException(requestMessage, responseMessage);
            }
        }

        #endregion

        #region Lift Turbo Settings

        /// <summary>
        /// Returns the watt, speed and delay side of the turbo settings. The gram limits from the
        /// same reply are left to GetLiftTurboWeightSettings.
        /// </summary>
        public LiftTurboSettings GetLiftTurboSettings()
        {
            GetLiftTurboSettingsMessage requestMessage = new GetLiftTurboSettingsMessage(Address);
            GetLiftTurboSettingsResponse responseMessage = Link.Send(requestMessage) as GetLiftTurboSettingsResponse;

            return new LiftTurboSettings(
                enabled: responseMessage.Enabled,
                startLimitWatt: responseMessage.StartLimitWatt,
                stopLimitWatt: responseMessage.StopLimitWatt,
                speedMillimetersPerSecond: responseMessage.SpeedMmPerS,
                toggleDelayMs: responseMessage.ToggleDelayMs);
        }

        /// <summary>
        /// The turbo message carries both the watt/speed group and the gram limits. This setter
        /// always takes the gram limits from the read-back, so calling it never changes them, and
        /// null properties in settings keep their stored values. Example: settings with only
        /// SpeedMillimetersPerSecond set resend every other field exactly as read.
        /// </summary>
        public void SetLiftTurboSettings(LiftTurboSettings settings)
        {
            GetLiftTurboSettingsMessage requestGetMessage = new GetLiftTurboSettingsMessage(Address);
            GetLiftTurboSettingsResponse responseGetMessage = Link.Send(requestGetMessage) as GetLiftTurboSettingsResponse;

            // The positional order is enabled, both gram limits, both watt limits, speed, toggle
            // delay. The gram arguments come only from the read.
            SetLiftTurboSettingsMessage requestSetMessage = new SetLiftTurboSettingsMessage(
                Address,
                settings.Enabled ?? responseGetMessage.Enabled,
                responseGetMessage.StartLimitGram,
                responseGetMessage.StopLimitGram,
                settings.StartLimitWatt ?? responseGetMessage.StartLimitWatt,
                settings.StopLimitWatt ?? responseGetMessage.StopLimitWatt,
                settings.SpeedMillimetersPerSecond ?? responseGetMessage.SpeedMmPerS,
                settings.ToggleDelayMs ?? responseGetMessage.ToggleDelayMs);

            SetLiftTurboSettingsResponse responseSetMessage = Link.Send(requestSetMessage) as SetLiftTurboSettingsResponse;

            // The echoed fields are checked against the sent ones, including the gram limits
            // copied from the read.
            if (responseSetMessage.Enabled != requestSetMessage.Enabled
                || responseSetMessage.StartLimitGram != requestSetMessage.StartLimitGram
                || responseSetMessage.StopLimitGram != requestSetMessage.StopLimitGram
                || responseSetMessage.StartLimitWatt != requestSetMessage.StartLimitWatt
                || responseSetMessage.StopLimitWatt != requestSetMessage.StopLimitWatt
                || responseSetMessage.SpeedMmPerS != requestSetMessage.SpeedMmPerS)
            {
                throw new ConfigWriteException(requestSetMessage, responseSetMessage);
            }
        }

        /// <summary>
        /// Reads the same turbo reply as GetLiftTurboSettings but exposes only the two gram limits.
        /// </summary>
        public LiftTurboWeightSettings GetLiftTurboWeightSettings()
        {
            GetLiftTurboSettingsMessage requestMessage = new GetLiftTurboSettingsMessage(Address);
            GetLiftTurboSettingsResponse responseMessage = Link.Send(requestMessage) as GetLiftTurboSettingsResponse;

            return new LiftTurboWeightSettings(
                startLimitGram: responseMessage.StartLimitGram,
                stopLimitGram: responseMessage.StopLimitGram);
        }

        /// <summary>
        /// Mirror of SetLiftTurboSettings: only the gram limits can change, and Enabled, both watt
        /// limits, speed and toggle delay are resent as read. The two setters can be called in
        /// either order, because each rereads before writing and so does not undo the other.
        /// </summary>
        public void SetLiftTurboWeightSettings(LiftTurboWeightSettings settings)
        {
            GetLiftTurboSettingsMessage requestGetMessage = new GetLiftTurboSettingsMessage(Address);
            GetLiftTurboSettingsResponse responseGetMessage = Link.Send(requestGetMessage) as GetLiftTurboSettingsResponse;

            // Argument positions match SetLiftTurboSettings; here only the second and third come
            // from settings.
            SetLiftTurboSettingsMessage requestSetMessage = new SetLiftTurboSettingsMessage(
                Address,
                responseGetMessage.Enabled,
                settings.StartLimitGram ?? responseGetMessage.StartLimitGram,
                settings.StopLimitGram ?? responseGetMessage.StopLimitGram,
                responseGetMessage.StartLimitWatt,
                responseGetMessage.StopLimitWatt,
                responseGetMessage.SpeedMmPerS,
                responseGetMessage.ToggleDelayMs);

            SetLiftTurboSettingsResponse responseSetMessage = Link.Send(requestSetMessage) as SetLiftTurboSettingsResponse;

            if (responseSetMessage.Enabled != requestSetMessage.Enabled
                || responseSetMessage.StartLimitGram != requestSetMessage.StartLimitGram
                || responseSetMessage.StopLimitGram != requestSetMessage.StopLimitGram
                || responseSetMessage.StartLimitWatt != requestSetMessage.StartLimitWatt
                || responseSetMessage.StopLimitWatt != requestSetMessage.StopLimitWatt
                || responseSetMessage.SpeedMmPerS != requestSetMessage.SpeedMmPerS)
            {
                throw new ConfigWriteException(requestSetMessage, responseSetMessage);
            }
        }

        #endregion

        #region Installation Motor settings

        /// <summary>
        /// Maps the enabled flag and the four watt thresholds from one reply.
        /// </summary>
        public InstallationMotorSettings GetInstallationMotorSettings()
        {
            GetInstallationMotorSettingsMessage requestMessage = new GetInstallationMotorSettingsMessage(Address);
            GetInstallationMotorSettingsResponse responseMessage = Link.Send(requestMessage) as GetInstallationMotorSettingsResponse;

            return new InstallationMotorSettings(
                enabled: responseMessage.Enabled,
                maxLoadToInstallWatt: responseMessage.MaxLoadToInstallWatt,
                overloadedWatt: responseMessage.OverloadedWatt,
                blockedWatt: responseMessage.BlockedWatt,
                directionDiffWatt: responseMessage.DirectionDiffWatt);
        }

        /// <summary>
        /// Read-merge-write-verify over five fields; each null property keeps the device's value.
        /// </summary>
        public void SetInstallationMotorSettings(InstallationMotorSettings settings)
        {
            GetInstallationMotorSettingsMessage requestGetMessage = new GetInstallationMotorSettingsMessage(Address);
            GetInstallationMotorSettingsResponse responseGetMessage = Link.Send(requestGetMessage) as GetInstallationMotorSettingsResponse;

            // The message takes Enabled last, unlike the InstallationMotorSettings constructor
            // where it comes first. The arguments are positional, so the order must stay as
            // written.
            SetInstallationMotorSettingsMessage requestSetMessage = new SetInstallationMotorSettingsMessage(
                Address,
                settings.MaxLoadToInstallWatt ?? responseGetMessage.MaxLoadToInstallWatt,
                settings.OverloadedWatt ?? responseGetMessage.OverloadedWatt,
                settings.BlockedWatt ?? responseGetMessage.BlockedWatt,
                settings.DirectionDiffWatt ?? responseGetMessage.DirectionDiffWatt,
                settings.Enabled ?? responseGetMessage.Enabled);

            SetInstallationMotorSettingsResponse responseSetMessage = Link.Send(requestSetMessage) as SetInstallationMotorSettingsResponse;

            // All five echoed fields are compared, and a single difference throws
            // ConfigWriteException.
            if (responseSetMessage.Enabled != requestSetMessage.Enabled
                || responseSetMessage.MaxLoadToInstallWatt != requestSetMessage.MaxLoadToInstallWatt
                || responseSetMessage.OverloadedWatt != requestSetMessage.OverloadedWatt
                || responseSetMessage.BlockedWatt != requestSetMessage.BlockedWatt
                || responseSetMessage.DirectionDiffWatt != requestSetMessage.DirectionDiffWatt)
            {
                throw new ConfigWriteException(requestSetMessage, responseSetMessage);
            }
        }

        #endregion

        #region I/R Settings

        /// <summary>
        /// Maps the enabled flag and the channel from one reply.
        /// </summary>
        public IRSettings GetIRSettings()
        {
            GetIrSettingsMessage requestMessage = new GetIrSettingsMessage(Address);
            GetIrSettingsResponse responseMessage = Link.Send(requestMessage) as GetIrSettingsResponse;

            return new IRSettings(
                enabled: responseMessage.Enabled,
                channel: responseMessage.Channel);
        }

        /// <summary>
        /// Example: Enabled = true with Channel = null sends true together with the channel just
        /// read, and the echo must repeat both.
        /// </summary>
        public void SetIRSettings(IRSettings settings)
        {
            // Get configuration from hoist
            GetIrSettingsMessage requestGetMessage = new GetIrSettingsMessage(Address);
            GetIrSettingsResponse responseGetMessage = Link.Send(requestGetMessage) as GetIrSettingsResponse;

            // Send
            SetIrSettingsMessage requestSetMessage = new SetIrSettingsMessage(
                Address,
                settings.Enabled ?? responseGetMessage.Enabled,
                settings.Channel ?? responseGetMessage.Channel);

            // The reply's Enabled and Channel are the values compared below.
            SetIrSettingsResponse responseSetMessage = Link.Send(requestSetMessage) as SetIrSettingsResponse;

            // Verify
            if (responseSetMessage.Enabled != requestSetMessage.Enabled
                || responseSetMessage.Channel != requestSetMessage.Channel)
            {
                throw new ConfigWriteException(requestSetMessage, responseSetMessage);
            }
        }

        #endregion

        #region Trainer Settings

        /// <summary>
        /// Maps enabled, maximum training time in seconds, and the converted expiration date.
        /// </summary>
        public TrainerSettings GetTrainerSettings()
        {
            GetTrainerSettingsMessage requestMessage = new GetTrainerSettingsMessage(Address);
            GetTrainerSettingsResponse responseMessage = Link.Send(requestMessage) as GetTrainerSettingsResponse;

            return new TrainerSettings(
                enabled: responseMessage.Enabled,
                maxTrainingTime: responseMessage.MaxTrainingTimeS,
                expirationDate: UnixTimeHelper.ConvertToDateTime(responseMessage.ExpirationDate));
        }

        /// <summary>
        /// Same merge as the other date-bearing setters: null properties keep the device's value,
        /// and a given ExpirationDate is converted to Unix time before the cast below.
        /// </summary>
        public void SetTrainerSettings(TrainerSettings settings)
        {
            // Get configuration from hoist
            GetTrainerSettingsMessage requestGetMessage = new GetTrainerSettingsMessage(Address);
            GetTrainerSettingsResponse responseGetMessage = Link.Send(requestGetMessage) as GetTrainerSettingsResponse;

            // Either the converted new date or the stored raw value.
            uint? expirationDate = settings.ExpirationDate.HasValue ? UnixTimeHelper.ConvertToUnixTime(settings.ExpirationDate.Value) : responseGetMessage.ExpirationDate;

            // Send
            SetTrainerSettingsMessage requestSetMessage = new SetTrainerSettingsMessage(Address, settings.Enabled ?? responseGetMessage.Enabled, settings.MaxTrainingTime ?? responseGetMessage.MaxTrainingTimeS, (uint)expirationDate);
            // The three echoed fields are compared with the sent ones.
            SetTrainerSettingsResponse responseSetMessage = Link.Send(requestSetMessage) as SetTrainerSettingsResponse;

            // Verify
            if (responseSetMessage.Enabled != requestSetMessage.Enabled
                || responseSetMessage.MaxTrainingTimeS != requestSetMessage.MaxTrainingTimeS
                || responseSetMessage.ExpirationDate != requestSetMessage.ExpirationDate)
            {
                throw new ConfigWriteException(requestSetMessage, responseSetMessage);
            }
        }

        #endregion

        #region Battery

        /// <summary>
        /// Maps the nine battery thresholds and timings; Ms fields in the reply become the
        /// Milliseconds properties.
        /// </summary>
        public BatterySettings GetBatterySettings()
        {
            GetBatterySettingsMessage requestMessage = new GetBatterySettingsMessage(Address);
            GetBatterySettingsResponse responseMessage = Link.Send(requestMessage) as GetBatterySettingsResponse;

            return new BatterySettings(
                levelCharged: responseMessage.LevelCharged,
                levelLow: responseMessage.LevelLow,
                levelCriticalUnloaded: responseMessage.LevelCriticalUnloaded,
                levelCriticalLoaded: responseMessage.LevelCriticalLoaded,
                levelHypercritical: responseMessage.LevelHypercritical,
                resistanceMilliohm: responseMessage.ResistanceMilliohm,
                surgeTimeMilliseconds: responseMessage.SurgeTimeMs,
                deadTimeMilliseconds: responseMessage.DeadTimeMs,
                levelLowTrainer: responseMessage.LevelLowTrainer);
        }

        /// <summary>
        /// Returns the raw reply object instead of a model, which is null if the reply has another
        /// type.
        /// </summary>
        public GetBatteryStatusResponse GetBatteryStatus()
        {
            GetBatteryStatusMessage requestMessageBatteryStatus = new GetBatteryStatusMessage(Address);
            return Link.Send(requestMessageBatteryStatus) as GetBatteryStatusResponse;
        }

        /// <summary>
        /// mdBoard selects which motor driver board's status is requested; the raw reply is
        /// returned.
        /// </summary>
        public GetMdMotorStatusResponse GetMdMotorStatus(MdBoardAddress mdBoard)
        {
            GetMdMotorStatusMessage requestMessageMdMotorStatus = new GetMdMotorStatusMessage(Address, mdBoard);
            return Link.Send(requestMessageMdMotorStatus) as GetMdMotorStatusResponse;
        }

        /// <summary>
        /// Returns the strap input reply object as received.
        /// </summary>
        public GetStrapInputsResponse GetStrapInputs()
        {
            GetStrapInputsMessage requestMessageStrapInputs = new GetStrapInputsMessage(Address);
            return Link.Send(requestMessageStrapInputs) as GetStrapInputsResponse;
        }

        /// <summary>
        /// Read-merge-write over nine fields; each null property in settings keeps the device's
        /// current value.
        /// </summary>
        public void SetBatterySettings(BatterySettings settings)
        {
            // Get configuration from hoist
            GetBatterySettingsMessage requestGetMessage = new GetBatterySettingsMessage(Address);
            GetBatterySettingsResponse responseGetMessage = Link.Send(requestGetMessage) as GetBatterySettingsResponse;

            // Send
            SetBatterySettingsMessage requestSetMessage = new SetBatterySettingsMessage(
                Address,
                settings.LevelCharged ?? responseGetMessage.LevelCharged,
                settings.LevelLow ?? responseGetMessage.LevelLow,
                settings.LevelCriticalUnloaded ?? responseGetMessage.LevelCriticalUnloaded,
                settings.LevelCriticalLoaded ?? responseGetMessage.LevelCriticalLoaded,
                settings.LevelHypercritical ?? responseGetMessage.LevelHypercritical,
                settings.ResistanceMilliohm ?? responseGetMessage.ResistanceMilliohm,
                settings.SurgeTimeMilliseconds ?? responseGetMessage.SurgeTimeMs,
                settings.DeadTimeMilliseconds ?? responseGetMessage.DeadTimeMs,
                settings.LevelLowTrainer ?? responseGetMessage.LevelLowTrainer);

            // The comparison below covers the eight fields it lists against the sent message.
            SetBatterySettingsResponse responseSetMessage = Link.Send(requestSetMessage) as SetBatterySettingsResponse;

            // Verify
            if (responseSetMessage.LevelCharged != requestSetMessage.LevelCharged
                || responseSetMessage.LevelLow != requestSetMessage.LevelLow
                || responseSetMessage.LevelCriticalUnloaded != requestSetMessage.LevelCriticalUnloaded
                || responseSetMessage.LevelCriticalLoaded != requestSetMessage.LevelCriticalLoaded
                || responseSetMessage.LevelHypercritical != requestSetMessage.LevelHypercritical
                || responseSetMessage.ResistanceMilliohm != requestSetMessage.ResistanceMilliohm
                || responseSetMessage.SurgeTimeMs != requestSetMessage.SurgeTimeMs
                || responseSetMessage.DeadTimeMs != requestSetMessage.DeadTimeMs)
            {
                throw new ConfigWriteException(requestSetMessage, responseSetMessage);
            }
        }

        #endregion

        #region Motor Calibration Settings

        /// <summary>
        /// Maps gain, offset and overload limit; GainMwPerKg becomes GainMilliwattPerKg.
        /// </summary>
        public MotorCalibration GetMotorCalibration()
        {
            GetMotorCalibrationMessage requestMessage = new GetMotorCalibrationMessage(Address);
            GetMotorCalibrationResponse responseMessage = Link.Send(requestMessage) as GetMotorCalibrationResponse;

            return new MotorCalibration(
                gainMilliwattPerKg: responseMessage.GainMwPerKg,
                offsetWatt: responseMessage.OffsetWatt,
                overloadLimitWatt: responseMessage.OverloadLimitWatt);
        }

        /// <summary>
        /// Read-merge-write-verify for three calibration values. Example: a new OffsetWatt alone
        /// resends the stored gain and overload limit unchanged.
        /// </summary>
        public void SetMotorCalibration(MotorCalibration calibration)
        {
            // Get configuration from hoist
            GetMotorCalibrationMessage requestGetMessage = new GetMotorCalibrationMessage(Address);
            GetMotorCalibrationResponse responseGetMessage = Link.Send(requestGetMessage) as GetMotorCalibrationResponse;

            // Send
            SetMotorCalibrationMessage requestSetMessage = new SetMotorCalibrationMessage(
                Address,
                calibration.GainMilliwattPerKg ?? responseGetMessage.GainMwPerKg,
                calibration.OffsetWatt ?? responseGetMessage.OffsetWatt,
                calibration.OverloadLimitWatt ?? responseGetMessage.OverloadLimitWatt);

            // The three echoed values must equal what was sent.
            SetMotorCalibrationResponse responseSetMessage = Link.Send(requestSetMessage) as SetMotorCalibrationResponse;

            // Verify
            if (responseSetMessage.GainMwPerKg != requestSetMessage.GainMwPerKg
                || responseSetMessage.OffsetWatt != requestSetMessage.OffsetWatt
                || responseSetMessage.OverloadLimitWatt != requestSetMessage.OverloadLimitWatt)
            {
                throw new ConfigWriteException(requestSetMessage, responseSetMessage);
            }
        }

        #endregion

        #region Keep-Alive

        /// <summary>
        /// Sends a keep-alive message and returns without reading the reply; nothing is verified.
        /// </summary>
        internal void ResetStandbyTimer()
        {
            KeepAliveMessage requestMessage = new KeepAliveMessage(Address, 1);
            Link.Send(requestMessage);
        }

        #endregion

        #region Horizontal Settings

        /// <summary>
        /// Maps enabled, speed percentage and motor count from one reply.
        /// </summary>
        public HorizontalSettings GetHorizontalSettings()
        {
            GetHorizontalSettingsMessage requestMessage = new GetHorizontalSettingsMessage(Address);
            GetHorizontalSettingsResponse responseMessage = Link.Send(requestMessage) as GetHorizontalSettingsResponse;

            return new HorizontalSettings(
                enabled: responseMessage.Enabled,
                speedPct: responseMessage.SpeedPct,
                numberOfMotors: responseMessage.NumberOfMotors);
        }

        /// <summary>
        /// Read-merge-write-verify over three fields; each null property keeps the device's value.
        /// </summary>
        public void SetHorizontalSettings(HorizontalSettings settings)
        {
            // Get configuration from hoist
            GetHorizontalSettingsMessage requestGetMessage = new GetHorizontalSettingsMessage(Address);
            GetHorizontalSettingsResponse responseGetMessage = Link.Send(requestGetMessage) as GetHorizontalSettingsResponse;

            // Send
            SetHorizontalSettingsMessage requestSetMessage = new SetHorizontalSettingsMessage(
                Address,
                settings.SpeedPct ?? responseGetMessage.SpeedPct,
                settings.Enabled ?? responseGetMessage.Enabled,
                settings.NumberOfMotors ?? responseGetMessage.NumberOfMotors);

            // The message was built with SpeedPct first and Enabled second, unlike the
            // HorizontalSettings constructor. The verification compares fields by name and cannot
            // detect swapped positions.
            SetHorizontalSettingsResponse responseSetMessage = Link.Send(requestSetMessage) as SetHorizontalSettingsResponse;

            // Verify
            if (responseSetMessage.SpeedPct != requestSetMessage.SpeedPct
                || responseSetMessage.Enabled != requestSetMessage.Enabled
                || responseSetMessage.NumberOfMotors != requestSetMessage.NumberOfMotors)
            {
                throw new ConfigWriteException(requestSetMessage, responseSetMessage);
            }
        }

        #endregion

        #region Notification Settings

        /// <summary>
        /// The buzzer level is read from the notification-settings reply; the other fields of that
        /// reply are not used.
        /// </summary>
        public BuzzerLevel GetBuzzerLevel()
        {
            GetNotificationSettingsMessage requestMessage = new GetNotificationSettingsMessage(Address);
            GetNotificationSettingsResponse responseMessage = Link.Send(requestMessage) as GetNotificationSettingsResponse;
            return responseMessage.BuzzerLevel;
        }

        /// <summary>
        /// Writes only the buzzer level and verifies it against the echo.
        /// </summary>
        public void SetBuzzerLevel(BuzzerLevel level)
        {
            // Get configuration from hoist
            GetNotificationSettingsMessage requestGetMessage = new GetNotificationSettingsMessage(Address);
            // The reply to this read is not used; the set message below carries only the level.
            Link.Send(requestGetMessage);

            // Send
            SetNotificationSettingsMessage requestSetMessage = new SetNotificationSettingsMessage(Address, level);
            // The echoed BuzzerLevel is the only field compared.
            SetNotificationSettingsResponse responseSetMessage = Link.Send(requestSetMessage) as SetNotificationSettingsResponse;

            // Verify
            if (responseSetMessage.BuzzerLevel != requestSetMessage.BuzzerLevel)
            {
                throw new ConfigWriteException(requestSetMessage, responseSetMessage);
            }
        }

        #endregion

        #region Charger Settings

        /// <summary>
        /// Maps the three warning-suppression flags and the standby flag from one reply.
        /// </summary>
        public ChargerSettings GetChargerSettings()
        {
            GetChargerSettingsMessage requestMessage = new GetChargerSettingsMessage(Address);
            GetChargerSettingsResponse responseMessage = Link.Send(requestMessage) as GetChargerSettingsResponse;

            return new ChargerSettings(
                suppressChargerOffWarning: responseMessage.SuppressWarningChargerOff,
                suppressChargerOnWarning: responseMessage.SuppressWarningChargerOn,
                suppressChargerOffBuzzerWarning: responseMessage.SuppressWarningChargerOffBuzzer,
                standbyOnChargerOn: responseMessage.StandbyOnChargerOn);
        }

        /// <summary>
        /// Read-merge-write-verify over four flags; each null property keeps the device's value.
        /// </summary>
        public void SetChargerSettings(ChargerSettings chargerSettings)
        {
            // Get configuration from hoist
            GetChargerSettingsMessage requestGetMessage = new GetChargerSettingsMessage(Address);
            GetChargerSettingsResponse responseGetMessage = Link.Send(requestGetMessage) as GetChargerSettingsResponse;

            // Send
            SetChargerSettingsMessage requestSetMessage = new SetChargerSettingsMessage(
                Address,
                chargerSettings.SuppressChargerOffWarning ?? responseGetMessage.SuppressWarningChargerOff,
                chargerSettings.SuppressChargerOnWarning ?? responseGetMessage.SuppressWarningChargerOn,
                chargerSettings.SuppressChargerOffBuzzerWarning ?? responseGetMessage.SuppressWarningChargerOffBuzzer,
                chargerSettings.StandbyOnChargerOn ?? responseGetMessage.StandbyOnChargerOn);

            // All four echoed flags must match what was sent.
            SetChargerSettingsResponse responseSetMessage = Link.Send(requestSetMessage) as SetChargerSettingsResponse;

            // Verify
            if (responseSetMessage.SuppressWarningChargerOff != requestSetMessage.SuppressWarningChargerOff
                || responseSetMessage.SuppressWarningChargerOn != requestSetMessage.SuppressWarningChargerOn
                || responseSetMessage.SuppressWarningChargerOffBuzzer != requestSetMessage.SuppressWarningChargerOffBuzzer
                || responseSetMessage.StandbyOnChargerOn != requestSetMessage.StandbyOnChargerOn)
            {
                throw new ConfigWriteException(requestSetMessage, responseSetMessage);
            }
        }

        #endregion

        #region Trainer counters

        /// <summary>
        /// Position-to-key mapping as in the lift readers, using Add with distinct indices.
        /// </summary>
        internal Dictionary<LiftCounters, uint> GetTrainerCounters()
        {
            GetStoredTrainerCounterMessage requestMessage = new GetStoredTrainerCounterMessage(Address);
            GetStoredTrainerCounterResponse responseMessage = Link.Send(requestMessage) as GetStoredTrainerCounterResponse;

            Dictionary<LiftCounters, uint> trainerCounters = new Dictionary<LiftCounters, uint>();

            for (int i = 0; i < responseMessage.TrainerCounter.Length; ++i)
            {
                trainerCounters.Add((LiftCounters)i, responseMessage.TrainerCounter[i]);
            }

            return trainerCounters;
        }

        /// <summary>
        /// Read-overlay-write of trainer counters: unmentioned keys are resent with the values just
        /// read.
        /// </summary>
        internal void SetTrainerCounters(Dictionary<LiftCounters, uint> trainerCounters)
        {
            // Read back array
            Dictionary<LiftCounters, uint> dict = new Dictionary<LiftCounters, uint>(this.GetTrainerCounters());

            // Only keys in trainerCounters change; an empty argument writes the read-back
            // unchanged.
            foreach (var counter in trainerCounters)
            {
                dict[counter.Key] = counter.Value;
            }

            // Send updated array to MPC
            SetStoredTrainerCounterMessage requestMessage = new SetStoredTrainerCounterMessage(Address, dict.Values.ToArray());
            // The array sent was built from dict.Values, which relies on dictionary order matching
            // the read's index order.
            SetStoredTrainerCounterResponse responseMessage = Link.Send(requestMessage) as SetStoredTrainerCounterResponse;

            // Verify
            for (int i = 0; i < responseMessage.TrainerCounter.Length; ++i)
            {
                // Compares the whole sent array with the whole echo on each pass.
                if (!requestMessage.TrainerCounter.SequenceEqual(responseMessage.TrainerCounter))
                {
                    throw new DataWriteException(requestMessage, responseMessage);
                }
            }
        }

        /// <summary>
        /// Maps normalized trainer lifts by position to LiftCounters keys.
        /// </summary>
        internal Dictionary<LiftCounters, uint> GetNormalizedTrainerLifts()
        {
            GetStoredNormalizedTrainerLiftsMessage requestMessage = new GetStoredNormalizedTrainerLiftsMessage(Address);
            GetStoredNormalizedTrainerLiftsResponse responseMessage = Link.Send(requestMessage) as GetStoredNormalizedTrainerLiftsResponse;

            Dictionary<LiftCounters, uint> normalizedTrainerLifts = new Dictionary<LiftCounters, uint>();

            for (int i = 0; i < responseMessage.NormalizedTrainerLifts.Length; ++i)
            {
                normalizedTrainerLifts.Add((LiftCounters)i, responseMessage.NormalizedTrainerLifts[i]);
            }

            return normalizedTrainerLifts;
        }

        /// <summary>
        /// Overlays the given entries on a fresh read and writes the full array. Example: a read of
        /// [3, 8] with an argument of {1: 0} sends [3, 0].
        /// </summary>
        internal void SetNormalizedTrainerLifts(Dictionary<LiftCounters, uint> normalizedTrainerLifts)
        {
            // Read back array
            Dictionary<LiftCounters, uint> dict = new Dictionary<LiftCounters, uint>(this.GetNormalizedTrainerLifts());

            foreach (var counter in normalizedTrainerLifts)
            {
                dict[counter.Key] = counter.Value;
            }

            // Send updated array to MPC
            SetStoredNormalizedTrainerLiftsMessage requestMessage = new SetStoredNormalizedTrainerLiftsMessage(Address, dict.Values.ToArray());
            SetStoredNormalizedTrainerLiftsResponse responseMessage = Link.Send(requestMessage) as SetStoredNormalizedTrainerLiftsResponse;

            // Verify
            for (int i = 0; i < responseMessage.NormalizedTrainerLifts.Length; ++i)
            {
                if (!requestMessage.NormalizedTrainerLifts.SequenceEqual(responseMessage.NormalizedTrainerLifts))
                {
                    throw new DataWriteException(requestMessage, responseMessage);
                }
            }
        }

        /// <summary>
        /// The values are trainer time counters from TotalTrainerTimeS, despite the local's name.
        /// </summary>
        internal Dictionary<LiftCounters, uint> GetTrainerTimeCounters()
        {
            GetStoredTotalTrainerTimeMessage requestMessage = new GetStoredTotalTrainerTimeMessage(Address);
            GetStoredTotalTrainerTimeResponse responseMessage = Link.Send(requestMessage) as GetStoredTotalTrainerTimeResponse;

            Dictionary<LiftCounters, uint> totalLifts = new Dictionary<LiftCounters, uint>();

            for (int i = 0; i < responseMessage.TotalTrainerTimeS.Length; ++i)
            {
                totalLifts.Add((LiftCounters)i, responseMessage.TotalTrainerTimeS[i]);
            }

            return totalLifts;
        }

        /// <summary>
        /// Read-overlay-write-verify for trainer time counters, in the same way as the other
        /// counter setters.
        /// </summary>
        internal void SetTrainerTimeCounters(Dictionary<LiftCounters, uint> trainerTimeCounters)
        {
            // Read back array
            Dictionary<LiftCounters, uint> dict = new Dictionary<LiftCounters, uint>(this.GetTrainerTimeCounters());

            foreach (var counter in trainerTimeCounters)
            {
                dict[counter.Key] = counter.Value;
            }

            // Send updated array to MPC
            SetStoredTotalTrainerTimeMessage requestMessage = new SetStoredTotalTrainerTimeMessage(Address, dict.Values.ToArray());
            SetStoredTotalTrainerTimeResponse responseMessage = Link.Send(requestMessage) as SetStoredTotalTrainerTimeResponse;

            // Verify
            for (int i = 0; i < responseMessage.TotalTrainerTimeS.Length; ++i)
            {
                if (!requestMessage.TotalTrainerTimeS.SequenceEqual(responseMessage.TotalTrainerTimeS))
                {
                    throw new DataWriteException(requestMessage, responseMessage);
                }
            }
        }

        #endregion

        #region Production data MPC PCBA Serial
        /// <summary>
        /// Overrides the base member by reading production data part 1 and returning its serial
        /// number as text.
        /// </summary>
        public override string GetModulePcbaSerial()
        {
            Message.Hoist.Mpc.GetMpcProductionDataPart1Message request = new Message.Hoist.Mpc.GetMpcProductionDataPart1Message(Address);
            // Uses a direct cast rather than as, so a reply of another type throws
            // InvalidCastException here.
            GetMpcProductionDataPart1Response response = (GetMpcProductionDataPart1Response)Link.Send(request);

            // Formatted with the serial number's own ToString.
            return response.SerialNumber.ToString();
        }
        #endregion

        #region Lift and Horizontal Status

        /// <summary>
        /// Maps the live lift state, both load figures, position, and three flags from one reply.
        /// </summary>
        public LiftStatus GetLiftStatus()
        {
            GetLiftStatusMessage requestMessage = new GetLiftStatusMessage(Address);
            GetLiftStatusResponse responseMessage = Link.Send(requestMessage) as GetLiftStatusResponse;

            return new LiftStatus(
                liftState: responseMessage.LiftState,
                loadWatt: responseMessage.LoadWatt,
                loadGramFromWatt: responseMessage.LoadGramFromWatt,
                loadGram: responseMessage.LoadGram,
                positionMillimeters: responseMessage.PositionMm,
                wrongDirectionDetected: responseMessage.WrongDirectionDetected,
                topSwitchActivated: responseMessage.StrapIsTopSwitchActivated,
                strapLoaded: responseMessage.StrapIsLoaded);
        }

        /// <summary>
        /// Returns the reply's Mode array as received.
        /// </summary>
        public ChargeMode[] GetChargerMode()
        {
            GetChargerStatusMessage requestMessage = new GetChargerStatusMessage(Address);
            GetChargerStatusResponse responseMessage = Link.Send(requestMessage) as GetChargerStatusResponse;
            return responseMessage.Mode;
        }

        /// <summary>
        /// Returns the horizontal status value straight from the reply.
        /// </summary>
        public HorizontalState GetHorizontalStatus()
        {
            GetHorizontalStatusMessage requestMessage = new GetHorizontalStatusMessage(Address);
            GetHorizontalStatusResponse responseMessage = Link.Send(requestMessage) as GetHorizontalStatusResponse;
            return responseMessage.Status;
        }

        #endregion

        #region Calibration

        /// <summary>
        /// Triggers various parts of the calibration process
        /// </summary>
        /// <param name="battery">battery I or II</param>
        /// <param name="calibrationStep">calibrationStep to perform</param>
        /// <param name="voltageMv">the voltage set on power supply used for calibration</param>
        /// <returns>true if calibration step succesful.</returns>
        public bool CalibrateBattery(BatteryInput battery, BatteryCalibrationStep calibrationStep, ushort voltageMv)
        {
            // The device's Result flag is returned as is, and a false result does not throw.
            CalibrateBatteryMessage requestMessage = new CalibrateBatteryMessage(Address, battery, calibrationStep, voltageMv);
            CalibrateBatteryResponse responseMessage = Link.Send(requestMessage) as CalibrateBatteryResponse;
            return responseMessage.Result;
        }

        /// <summary>
        /// Sends the special-mode request without reading the reply, so the caller gets no
        /// confirmation that the mode was entered.
        /// </summary>
        public void SetSpecialMode(HoistSpecialMode mode)
        {
            SetHoistSpecialModeMessage requestMessage = new SetHoistSpecialModeMessage(Address, mode);
            Link.Send(requestMessage);
        }

        #endregion

        #region Installation motor status

        /// <summary>
        /// Maps state, installed flag and strap-check load from one reply.
        /// </summary>
        public InstallationMotorStatus GetInstallationMotorStatus()
        {
            GetInstallationMotorStatusMessage requestMessage = new GetInstallationMotorStatusMessage(Address);
            GetInstallationMotorStatusResponse responseMessage = Link.Send(requestMessage) as GetInstallationMotorStatusResponse;

            return new InstallationMotorStatus(
                state: responseMessage.State,
                installed: responseMessage.Installed,
                strapCheckLoadWatt: responseMessage.StrapCheckLoadWatt);
        }

        #endregion
    }
}
