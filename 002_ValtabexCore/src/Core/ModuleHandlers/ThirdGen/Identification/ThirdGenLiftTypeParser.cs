/*
 * Builds a third-generation Product from the lift type fields a lift reports. Parse first derives
 * the product type from LiftType1 and LiftType3, then takes one of two paths. Floor lifters get a
 * fixed pair of modules and a fixed feature set. Hoists get modules and features chosen from
 * capability checks on LiftType3, LiftType4 and LiftType5. The product type is fixed at
 * construction, before AddHoistModules runs, because the follower modules are added based on it.
 */
using System;
using Valtabex.Core.Enums;
using Valtabex.Core.Extensions.LiftTypes;
using Valtabex.Core.Features.Battery;
using Valtabex.Core.Features.Clm;
using Valtabex.Core.Features.LiftLog;
using Valtabex.Core.Features.Notification;
using Valtabex.Core.Features.Scale;
using Valtabex.Core.Features.Settings;
using Valtabex.Core.Features.Statistics;
using Valtabex.Core.Features.Trainer;
using Valtabex.Core.Features.WiFi;
using Valtabex.Core.Model;
using Valtabex.Core.Modules.ThirdGen;
using Valtabex.Core.Modules.ThirdGen.AuxModule;
using Valtabex.Core.Modules.ThirdGen.Communication;
using Valtabex.Message.Enums;

namespace Valtabex.Core.ModuleHandler.ThirdGen.Identification
{
    public static class ThirdGenLiftTypeParser
    {
        /// <summary>
        /// Only the two floor-lifter types take the short path; every other result, including
        /// Invalid, is built as a hoist.
        /// </summary>
        public static Product Parse(LiftType1 liftType1, LiftType2 liftType2,
            LiftType3 liftType3, LiftType4 liftType4, LiftType5 liftType5, ushort turboBoost)
        {
            var productType = ThirdGenLiftTypeParser.GetProductType(liftType1, liftType3);

            var product = new Product(productType, LiftGeneration.Gen3);

            // Floor lifter
            if (productType == ProductType.ThirdGenFloorLifter_1Strap ||
                productType == ProductType.ThirdGenFloorLifter_2Strap)
            {
                // Floor lifters always get exactly these modules and features, whatever LiftType3
                // to LiftType5 report.
                AddFloorLifterModules(product);
                AddFloorLifterFeatures(product);
                return product;
            }

            // Hoist
            AddHoistModules(liftType3, liftType4, liftType5, product);
            // Modules are added before features. ScaleThirdGen is given the product itself.
            AddHoistFeatures(liftType3, liftType4, liftType5, turboBoost, product);
            return product;
        }

        private static void AddFloorLifterModules(Product product)
        {
            product.AddModule(new FloorLifterMotorsafety());
            product.AddModule(new FloorLifterAuxModule());
        }

        private static void AddHoistModules(LiftType3 liftType3, LiftType4 liftType4, LiftType5 liftType5,
            Product product)
        {
            product.AddModule(new LeaderMotorsafety1());
            // A second leader motor safety module is added only when each strap has more than one
            // motor.
            if (liftType3.NumberOfMotorsPerStrap() > 1)
            {
                product.AddModule(new LeaderMotorsafety2());
            }

            // Either LiftType4 or LiftType5 reporting a communication module is enough to add one.
            if (liftType4.HasCommunicationModule() || liftType5.HasCommunicationModule())
            {
                product.AddModule(new LeaderCommModule());
            }

            if (liftType3.HasDriveMotor())
            {
                product.AddModule(new LeaderAuxModule());
            }

            // If follower, add all modules
            if (product.Type == ProductType.ThirdGenFollower)
            {
                product.AddModule(new FollowerMotorsafety1());
                if (liftType3.NumberOfMotorsPerStrap() > 1)
                {
                    product.AddModule(new FollowerMotorsafety2());
                }

                if (liftType4.HasAnyScale())
                {
                    product.AddModule(new FollowerCommModule());
                }
            }
        }

        /// <summary>
        /// Unlike hoists, floor lifters get no notification, WiFi, scale, CLM or trainer features.
        /// </summary>
        private static void AddFloorLifterFeatures(Product product)
        {
            product.AddFeature<ISettingsThirdGen>(new SettingsThirdGen());
            product.AddFeature<IBattery>(new BatteryThirdGen());
            product.AddFeature<IStatistics>(new StatisticsThirdGen());
            product.AddFeature<IStatisticsLegacy>(new StatisticsLegacyThirdGen());
        }

        private static void AddHoistFeatures(
            LiftType3 liftType3,
            LiftType4 liftType4,
            LiftType5 liftType5,
            ushort turboBoost,
            Product product)
        {
            product.AddFeature<ISettingsThirdGen>(new SettingsThirdGen());
            product.AddFeature<IBattery>(new BatteryThirdGen());
            product.AddFeature<INotificationStatusThirdGen>(new NotificationStatusThirdGen());
            product.AddFeature<IStatistics>(new StatisticsThirdGen());
            product.AddFeature<IStatisticsLegacy>(new StatisticsLegacyThirdGen());

            if (liftType4.HasWifi())
            {
                product.AddFeature<IWiFiThirdGen>(new WiFiThirdGen());
            }

            // Either scale variant gives the same IScale feature.
            if (liftType4.HasScale() || liftType4.HasScaleClass3())
            {
                product.AddFeature<IScale>(new ScaleThirdGen(product));
            }

            // CLM support brings both the CLM feature and the lift log feature.
            if (liftType4.HasCLM())
            {
                product.AddFeature<IClm>(new ClmThirdGen());
                product.AddFeature<ILiftLogThirdGen>(new LiftLogThirdGen());
            }

            if (liftType5.HasTrainer())
            {
                product.AddFeature<ITrainer>(new TrainerThirdGen());
            }
        }

        /// <summary>
        /// GL5 and GLS5 are floor lifters regardless of LiftType3. Any other type needs at least
        /// one motor per strap, or it is Invalid. Example: GH3Plus with a LiftType3 reporting 2
        /// straps gives ThirdGenFollower; with any other strap count it gives the 1-strap standup
        /// 2-motor leader.
        /// </summary>
        public static ProductType GetProductType(LiftType1 liftType1, LiftType3 liftType3)
        {
            //FloorLifterSpecialCase
            if (liftType1 == LiftType1.GL5)
            {
                return ProductType.ThirdGenFloorLifter_1Strap;
            }

            if (liftType1 == LiftType1.GLS5)
            {
                return ProductType.ThirdGenFloorLifter_2Strap;
            }

            if (liftType3.NumberOfMotorsPerStrap() < 1)
            {
                return ProductType.Invalid;
            }

            switch (liftType1)
            {
                case LiftType1.GH1:
                    // Only three LiftType3 values are recognised under GH1; any other value breaks
                    // out and ends as Invalid.
                    switch (liftType3)
                    {
                        case LiftType3.GH1:
                            return ProductType.ThirdGenLeader_1Strap_NoStandup_1Motor;
                        case LiftType3.GH1F:
                            return ProductType.ThirdGenLeader_1Strap_NoStandup_2Motor;
                        case LiftType3.GHQ:
                            return ProductType.ThirdGenLeader_2Strap_NoStandup_1Motor;
                    }

                    break;
                case LiftType1.GH3:
                    // GH3 always maps to the 2-strap standup 2-motor leader once the motor count
                    // check has passed.
                    return ProductType.ThirdGenLeader_2Strap_Standup_2Motor;
                case LiftType1.GH3Plus:
                    if (liftType3.NumberOfStraps() == 2)
                    {
                        return ProductType.ThirdGenFollower;
                    }

                    return ProductType.ThirdGenLeader_1Strap_Standup_2Motor;
                case LiftType1.GHZ:
                    return ProductType.ThirdGenXplus;
            }

            // Reached by unlisted LiftType1 values and by unrecognised GH1 combinations.
            return ProductType.Invalid;
        }
    }
}
