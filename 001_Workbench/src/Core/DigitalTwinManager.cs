using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using Valtabex.SettingsManager.Enums;
using Valtabex.SettingsManager.Model.DigitalTwin;
using Valtabex.SettingsManager.TwinApi;
using Workbench.Controllers;

namespace Workbench.Core
{
    /// <summary>
    /// Purchased features of the digital twin. The twin's licence API lists the features paid for a hoist and
    /// not yet activated (pendingfeatures/{sn}); each one that Core can switch on is enabled on the hoist with its expiry
    /// date and then reported as activated (featureactivated/{sn}). Nothing is enabled that the twin does not list.
    /// The twin API addresses come from the settings TwinApi{Section}BaseUrl / TwinApi{Section}Key (<see cref="ConfigureTwinApi"/>).
    /// </summary>
    public static class DigitalTwinManager
    {
        /// <summary>What "permanent" (PeriodUnitMeasure.PERMANENT) means as a date: the far future, in UTC.</summary>
        public static readonly DateTime PermanentExpireDate = new DateTime(9999, 12, 31, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Lets only one feature check run at a time, so two overlapping checks never enable and
        /// report the same pending feature twice.
        /// </summary>
        private static readonly SemaphoreSlim CheckLock = new SemaphoreSlim(1, 1);

        /// <summary>The twin's feature types that Core can enable on a hoist; the others are factory options.</summary>
        private static readonly Dictionary<FeatureType, ProductFeatures> FeatureMap = new Dictionary<FeatureType, ProductFeatures>
        {
            { FeatureType.SERVICE, ProductFeatures.Service },
            { FeatureType.CLM, ProductFeatures.Clm },
            { FeatureType.SCALE, ProductFeatures.Scale },
            { FeatureType.SCALEIII, ProductFeatures.ScaleClassIII },
            { FeatureType.TRAINER, ProductFeatures.Trainer },
            { FeatureType.WIFI, ProductFeatures.WiFi },
            { FeatureType.IR, ProductFeatures.Ir },
        };

        /// <summary>
        /// Gives each twin API section its base address and key from the settings TwinApi{Section}BaseUrl and
        /// TwinApi{Section}Key (e.g. TwinApiLicenseBaseUrl, TwinApiLicenseKey). A section without an address stays
        /// unconfigured: its calls fail (TwinApiException) instead of going to a guessed host.
        /// </summary>
        /// <returns>The sections that were configured.</returns>
        public static IList<TwinAPISection> ConfigureTwinApi()
        {
            var configured = new List<TwinAPISection>();
            foreach (TwinAPISection section in Enum.GetValues(typeof(TwinAPISection)))
            {
                // Both settings must exist under these exact names for every TwinAPISection value,
                // since the lookup is by name.
                string baseUrl = (string)Properties.Settings.Default[$"TwinApi{section}BaseUrl"];
                if (string.IsNullOrWhiteSpace(baseUrl))
                {
                    continue;
                }

                // Only an absolute http or https address is taken; a relative path or another
                // scheme is logged and the section stays unconfigured.
                if (!Uri.TryCreate(baseUrl.Trim(), UriKind.Absolute, out Uri uri) || (uri.Scheme != Uri.UriSchemeHttps && uri.Scheme != Uri.UriSchemeHttp))
                {
                    GMLog.Warn($"The setting TwinApi{section}BaseUrl is no valid address: {baseUrl}");
                    continue;
                }

                // The key may be missing; it is passed on as null rather than as an empty string.
                TwinApiHelper.SetSection(section, baseUrl.Trim(), ((string)Properties.Settings.Default[$"TwinApi{section}Key"])?.Trim());
                configured.Add(section);
            }

            return configured;
        }

        /// <summary>
        /// Enables on the hoist the purchased features the twin lists as pending, reports each one as activated and
        /// returns those (an empty list when there are none). A feature whose activation cannot be reported is disabled
        /// again, so that it stays pending.
        /// </summary>
        public static async Task<PendingFeatures> CheckFeatureUpdatesAsync(Product product)
        {
            // Created before any early return, so callers always get a list and never null.
            var enabled = new PendingFeatures { features = new List<PendingFeature>() };

            if (product == null)
            {
                return enabled;
            }

            // Released in the finally block, so an exception in EnablePendingFeatures still lets
            // the next check run.
            await CheckLock.WaitAsync().ConfigureAwait(false);
            try
            {
                // EnablePendingFeatures blocks on its HTTP calls with GetResult; running it on the
                // pool keeps the caller's thread free meanwhile.
                return await Task.Run(() => EnablePendingFeatures(product, enabled)).ConfigureAwait(false);
            }
            finally
            {
                CheckLock.Release();
            }
        }

        /// <summary>
        /// The expiry date (UTC) of a feature bought for <paramref name="quantity"/> periods, counted from now;
        /// PERMANENT gives <see cref="PermanentExpireDate"/>.
        /// </summary>
        public static DateTime GetExpireDate(int quantity, PeriodUnitMeasure periodUnitMeasure)
        {
            // PERMANENT is checked before the quantity, so a permanent feature is accepted even
            // with quantity 0.
            if (periodUnitMeasure == PeriodUnitMeasure.PERMANENT)
            {
                return PermanentExpireDate;
            }

            if (quantity <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(quantity), quantity, "A feature bought for a period needs a positive quantity");
            }

            DateTime now = DateTime.UtcNow;
            switch (periodUnitMeasure)
            {
                case PeriodUnitMeasure.DAY:
                    return now.AddDays(quantity);
                case PeriodUnitMeasure.WEEK:
                    // For example, 2 weeks gives now + 14 days.
                    return now.AddDays(7.0 * quantity);
                case PeriodUnitMeasure.MONTH:
                    // AddMonths clamps to the month's end: 31 January plus 1 month gives 28 or 29
                    // February.
                    return now.AddMonths(quantity);
                case PeriodUnitMeasure.YEAR:
                    // A quantity that goes past year 9999 throws ArgumentOutOfRangeException here,
                    // which the caller skips like a bad quantity.
                    return now.AddYears(quantity);
                default:
                    throw new ArgumentOutOfRangeException(nameof(periodUnitMeasure), periodUnitMeasure, "Unknown period unit");
            }
        }

        /// <summary>The Core feature that a twin feature type ("CLM", "SCALEIII", "Scale Class III", "4", …) stands for.</summary>
        public static bool TryGetProductFeature(string featureType, out ProductFeatures productFeature)
        {
            productFeature = default(ProductFeatures);
            // A type that parses but is missing from FeatureMap, such as a factory option, returns
            // false.
            return TryParseFeatureType(featureType, out FeatureType type) && FeatureMap.TryGetValue(type, out productFeature);
        }

        private static PendingFeatures EnablePendingFeatures(Product product, PendingFeatures enabled)
        {
            ulong? serialNumber = product.GetProductInfo().HoistSerialNumber;
            if (!product.IsConfigured() || serialNumber == null)
            {
                GMLog.Info("The hoist has no serial number yet: no purchased features are looked up");
                return enabled;
            }

            // Read again on every check, so changed settings apply to the next check.
            if (!ConfigureTwinApi().Contains(TwinAPISection.License))
            {
                GMLog.Warn("No twin licence API is configured (setting TwinApiLicenseBaseUrl): purchased features are not looked up");
                return enabled;
            }

            var licenseApi = new LicenseApi();
            // Not caught here: a failed lookup leaves CheckFeatureUpdatesAsync as its inner
            // exception.
            PendingFeatures pending = Unwrap(() => licenseApi.GetPendingFeatures(serialNumber.Value).GetAwaiter().GetResult());
            if (pending?.features == null || pending.features.Count == 0)
            {
                return enabled;
            }

            // Read once per check, not once per feature.
            string activatedBy = GetActivatedBy();

            foreach (PendingFeature feature in pending.features.Where(f => f != null))
            {
                if (string.IsNullOrWhiteSpace(feature.featureId))
                {
                    GMLog.Warn($"Pending feature {feature.featureType} has no id: skipped");
                    continue;
                }

                if (!TryGetProductFeature(feature.featureType, out ProductFeatures productFeature))
                {
                    GMLog.Warn($"Pending feature {feature.featureType} ({feature.featureId}) cannot be enabled by this program: skipped");
                    continue;
                }

                // IsDefined rejects numeric text such as "42" that Enum.TryParse accepts without a
                // matching member.
                if (!Enum.TryParse(feature.periodUnitMeasure, true, out PeriodUnitMeasure period) || !Enum.IsDefined(typeof(PeriodUnitMeasure), period))
                {
                    GMLog.Warn($"Pending feature {feature.featureType} ({feature.featureId}) has an unknown period '{feature.periodUnitMeasure}': skipped");
                    continue;
                }

                DateTime expireDate;
                try
                {
                    expireDate = GetExpireDate(feature.quantity, period);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    GMLog.Warn($"Pending feature {feature.featureType} ({feature.featureId}): {ex.Message}: skipped");
                    continue;
                }

                // A permanent feature gets no expiry on the hoist, while the twin is told
                // PermanentExpireDate.
                DateTime? hoistExpiry = period == PeriodUnitMeasure.PERMANENT ? (DateTime?)null : expireDate;

                bool wasEnabled;
                try
                {
                    // Read before enabling, so a failed report only disables what this check
                    // switched on; a feature the hoist already had stays on.
                    wasEnabled = product.HasProductFeature(productFeature);
                    if (!product.EnableProductFeature(productFeature, hoistExpiry))
                    {
                        GMLog.Warn($"The hoist did not enable {productFeature} ({feature.featureId})");
                        // Without enabling, nothing is reported, so the feature stays pending and
                        // is tried again on the next check.
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    GMLog.Error($"Could not enable {productFeature} ({feature.featureId}) on hoist {serialNumber}", ex);
                    continue;
                }

                try
                {
                    // Reported only after the hoist has enabled it, so the twin never marks as
                    // activated a feature the hoist lacks.
                    Unwrap(() => licenseApi.ActivateFeatureLicense(serialNumber.Value, feature.featureId, activatedBy, expireDate).GetAwaiter().GetResult());
                }
                catch (Exception ex)
                {
                    GMLog.Error($"Could not report {productFeature} ({feature.featureId}) as activated; it stays pending", ex);
                    if (!wasEnabled)
                    {
                        TryDisable(product, productFeature);
                    }
                    continue;
                }

                GMLog.Info($"Purchased feature {feature.featureType} ({feature.featureId}) enabled on hoist {serialNumber} until {(hoistExpiry.HasValue ? hoistExpiry.Value.ToString("yyyy-MM-dd") : "forever")}");
                // Only features that were both enabled and reported are returned.
                enabled.features.Add(feature);
            }

            if (enabled.features.Count > 0)
            {
                Telemetry.TrackEvent($"Purchased features enabled: {string.Join(", ", enabled.features.Select(f => f.featureType))}");
            }

            return enabled;
        }

        private static void TryDisable(Product product, ProductFeatures productFeature)
        {
            try
            {
                product.DisableProductFeature(productFeature);
            }
            catch (Exception ex)
            {
                GMLog.Error($"Could not disable {productFeature} again", ex);
            }
        }

        private static bool TryParseFeatureType(string featureType, out FeatureType type)
        {
            type = default(FeatureType);
            if (string.IsNullOrWhiteSpace(featureType))
            {
                return false;
            }

            string text = featureType.Trim();
            // IsDefined keeps numeric text like "4" only when 4 is a defined FeatureType value.
            if (Enum.TryParse(text, true, out type) && Enum.IsDefined(typeof(FeatureType), type))
            {
                return true;
            }

            // The twin may name the feature as the PIM does ("Scale Class III", "WiFi"): the FeatureType descriptions.
            foreach (FeatureType candidate in Enum.GetValues(typeof(FeatureType)))
            {
                // A value without a Description attribute gives null, which never equals the
                // non-empty text.
                var description = typeof(FeatureType).GetField(candidate.ToString())?.GetCustomAttribute<DescriptionAttribute>()?.Description;
                if (string.Equals(description, text, StringComparison.OrdinalIgnoreCase))
                {
                    type = candidate;
                    return true;
                }
            }

            return false;
        }

        /// <summary>Who activated the feature: the registered SIC licence, else the Windows user.</summary>
        private static string GetActivatedBy()
        {
            try
            {
                // Any failure to read the registration falls back to the Windows user name.
                string license = AuthenticationController.GetUserRegistryData(new RegistryService())?.License;
                if (!string.IsNullOrWhiteSpace(license))
                {
                    return license;
                }
            }
            catch (Exception ex)
            {
                GMLog.Warn($"No SIC registration could be read: {ex.Message}");
            }

            return Environment.UserName;
        }

        /// <summary>LicenseApi blocks on its HTTP calls and throws their AggregateException: throw the inner one.</summary>
        private static T Unwrap<T>(Func<T> call)
        {
            try
            {
                return call();
            }
            catch (AggregateException ex) when (ex.InnerExceptions.Count == 1)
            {
                // Rethrows the inner exception with its original stack trace.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                // Never reached, because Throw does not return; the language still needs this path
                // to end in a throw.
                throw;
            }
        }
    }
}
