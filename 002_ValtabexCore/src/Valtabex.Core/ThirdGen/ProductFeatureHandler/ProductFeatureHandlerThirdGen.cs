/*
 * Turns product feature requests into settings on a Product's motorsafety modules. Most features
 * are bits in the Lifttype4 or Lifttype5 parameter. For these, the value is read from the first
 * module, changed with an extension method or a bit operation, and the same word is then written
 * to every module. The first module is therefore the source, and the others are overwritten to
 * match it. Turbo is handled instead through LiftTurboSettings, with a speed chosen by
 * GetTurboSpeed. IsEnabled reads only the first module, and expiry dates are not kept.
 */
using System;
using System.Linq;
using Valtabex.Core.Enums;
using Valtabex.Core.Extensions.LiftTypes;
using Valtabex.Core.Model;
using Valtabex.Core.ProductFeatureHandler;
using Valtabex.Message.Enums;

namespace Valtabex.Core.ProductFeatureHandler
{
    internal class ProductFeatureHandlerThirdGen : IProductFeatureHandler
    {
        /// <summary>
        /// Source of the motorsafety modules. Every method reads and writes through it, so the
        /// handler keeps no feature state of its own.
        /// </summary>
        private readonly Product product;

        /// <summary>
        /// Turbo speeds in millimeters per second, passed to LiftTurboSettings as
        /// speedMillimetersPerSecond. MinSpeedTurbo is the threshold below which GetTurboSpeed
        /// keeps the current speed.
        /// </summary>
        private const int FastTurbo = 100;
        private const int SlowTurbo = 80;
        private const int MinSpeedTurbo = 40;

        public ProductFeatureHandlerThirdGen(Product product)
        {
            this.product = product;
        }

        /// <summary>
        /// Clears one feature on all modules. First() throws InvalidOperationException when the
        /// product has no motorsafety modules. A feature with no case is ignored without error.
        /// </summary>
        public void Disable(ProductFeatures productFeature)
        {
            switch (productFeature)
            {
                case ProductFeatures.Service:
                    // The raw parameter value is cast to the flags enum, and the write casts it
                    // back to ushort. The parameter is therefore handled as a 16-bit word, and the
                    // other bits are carried over from the first module.
                    var liftType4_Service = (LiftType4)product.GetMotorSafetyModules().First().GetMotorsafetyParameter(MotorsafetyParameter.Lifttype4).Value;
                    liftType4_Service = liftType4_Service.DisableService();
                    foreach (var motorsafety in product.GetMotorSafetyModules())
                    {
                        motorsafety.SetMotorsafetyParameter(MotorsafetyParameter.Lifttype4, (ushort)liftType4_Service);
                    }
                    break;
                case ProductFeatures.Clm:
                    var liftType4_Clm = (LiftType4)product.GetMotorSafetyModules().First().GetMotorsafetyParameter(MotorsafetyParameter.Lifttype4).Value;
                    liftType4_Clm = liftType4_Clm.DisableCLM();
                    foreach (var motorsafety in product.GetMotorSafetyModules())
                    {
                        motorsafety.SetMotorsafetyParameter(MotorsafetyParameter.Lifttype4, (ushort)liftType4_Clm);
                    }
                    break;
                case ProductFeatures.Scale:
                    var liftType4_Scale = (LiftType4)product.GetMotorSafetyModules().First().GetMotorsafetyParameter(MotorsafetyParameter.Lifttype4).Value;
                    // Scale is written only when its bit is set, so disabling it while it is
                    // already off sends nothing. Service, CLM, WiFi and IR are written even when
                    // nothing changes.
                    if (liftType4_Scale.HasScale())
                    {
                        liftType4_Scale = liftType4_Scale.DisableScale();
                        foreach (var motorsafety in product.GetMotorSafetyModules())
                        {
                            motorsafety.SetMotorsafetyParameter(MotorsafetyParameter.Lifttype4, (ushort)liftType4_Scale);
                        }
                    }
                    break;
                case ProductFeatures.ScaleClassIII:
                    var liftType4_ScIII = (LiftType4)product.GetMotorSafetyModules().First().GetMotorsafetyParameter(MotorsafetyParameter.Lifttype4).Value;
                    // Same guard as Scale: modules are written only when Scale Class III is
                    // currently on.
                    if (liftType4_ScIII.HasScaleClass3())
                    {
                        liftType4_ScIII = liftType4_ScIII.DisableScaleClass3();
                        foreach (var motorsafety in product.GetMotorSafetyModules())
                        {
                            motorsafety.SetMotorsafetyParameter(MotorsafetyParameter.Lifttype4, (ushort)liftType4_ScIII);
                        }
                    }
                    break;
                case ProductFeatures.Trainer:
                    var liftType5_Trainer  = (LiftType5)product.GetMotorSafetyModules().First().GetMotorsafetyParameter(MotorsafetyParameter.Lifttype5).Value;
                    // Bit 0 of Lifttype5 is cleared directly, with no extension method; for
                    // example, 0x0005 & ~1 gives 0x0004 and keeps the other bits. Enable sets this
                    // same bit. Unlike IsEnabled, there is no catch here for
                    // SettingUnavailableException.
                    liftType5_Trainer = (LiftType5)((int)liftType5_Trainer & ~1);
                    foreach (var motorsafety in product.GetMotorSafetyModules())
                    {
                        motorsafety.SetMotorsafetyParameter(MotorsafetyParameter.Lifttype5, (ushort)liftType5_Trainer);
                    }
                    break;
                case ProductFeatures.WiFi:
                    var liftType4_WiFi = (LiftType4)product.GetMotorSafetyModules().First().GetMotorsafetyParameter(MotorsafetyParameter.Lifttype4).Value;
                    liftType4_WiFi = liftType4_WiFi.DisableWiFi();
                    foreach (var motorsafety in product.GetMotorSafetyModules())
                    {
                        motorsafety.SetMotorsafetyParameter(MotorsafetyParameter.Lifttype4, (ushort)liftType4_WiFi);
                    }
                    break;
                case ProductFeatures.Ir:
                    var liftType4_IR = (LiftType4)product.GetMotorSafetyModules().First().GetMotorsafetyParameter(MotorsafetyParameter.Lifttype4).Value;
                    liftType4_IR = liftType4_IR.DisableIR();
                    foreach (var motorsafety in product.GetMotorSafetyModules())
                    {
                        motorsafety.SetMotorsafetyParameter(MotorsafetyParameter.Lifttype4, (ushort)liftType4_IR);
                    }
                    break;
                case ProductFeatures.Turbo:
                    // Turbo is not a flag bit. Each module gets a new LiftTurboSettings with
                    // enabled false and no speed argument.
                    foreach (var motorsafety in product.GetMotorSafetyModules())
                    {
                        motorsafety.SetLiftTurboSettings(new LiftTurboSettings(enabled: false));
                    }
                    break;
            }
        }

        /// <summary>
        /// Mirrors Disable, using the enabling extension methods. featureEnabled is never changed,
        /// so the result is true whenever the call completes, including for features with no case.
        /// Exceptions such as the one from First() on an empty module list, or from GetTurboSpeed,
        /// are not caught.
        /// </summary>
        public bool Enable(ProductFeatures productFeature, DateTime? expirationDateTime)
        {
            var featureEnabled = true;

            switch (productFeature)
            {
                case ProductFeatures.Service:
                    var liftType4_Service = (LiftType4)product.GetMotorSafetyModules().First().GetMotorsafetyParameter(MotorsafetyParameter.Lifttype4).Value;
                    liftType4_Service = liftType4_Service.EnableService();
                    foreach (var motorsafety in product.GetMotorSafetyModules())
                    {
                        motorsafety.SetMotorsafetyParameter(MotorsafetyParameter.Lifttype4, (ushort)liftType4_Service);
                    }
                    break;
                case ProductFeatures.Clm:
                    var liftType4_Clm = (LiftType4)product.GetMotorSafetyModules().First().GetMotorsafetyParameter(MotorsafetyParameter.Lifttype4).Value;
                    liftType4_Clm = liftType4_Clm.EnableCLM();
                    foreach (var motorsafety in product.GetMotorSafetyModules())
                    {
                        motorsafety.SetMotorsafetyParameter(MotorsafetyParameter.Lifttype4, (ushort)liftType4_Clm);
                    }
                    break;
                case ProductFeatures.Scale:
                    var liftType4_Scale = (LiftType4)product.GetMotorSafetyModules().First().GetMotorsafetyParameter(MotorsafetyParameter.Lifttype4).Value;
                    // Unlike Disable, Scale is written without first checking its current bit.
                    liftType4_Scale = liftType4_Scale.EnableScale();
                    foreach (var motorsafety in product.GetMotorSafetyModules())
                    {
                        motorsafety.SetMotorsafetyParameter(MotorsafetyParameter.Lifttype4, (ushort)liftType4_Scale);
                    }
                    break;
                case ProductFeatures.ScaleClassIII:
                    var liftType4_ScIII = (LiftType4)product.GetMotorSafetyModules().First().GetMotorsafetyParameter(MotorsafetyParameter.Lifttype4).Value;
                    // Scale Class III is likewise written without checking whether it is already
                    // on.
                    liftType4_ScIII = liftType4_ScIII.EnableScaleClass3();
                    foreach (var motorsafety in product.GetMotorSafetyModules())
                    {
                        motorsafety.SetMotorsafetyParameter(MotorsafetyParameter.Lifttype4, (ushort)liftType4_ScIII);
                    }
                    break;
                case ProductFeatures.Trainer:
                    var liftType5_Trainer = (LiftType5)product.GetMotorSafetyModules().First().GetMotorsafetyParameter(MotorsafetyParameter.Lifttype5).Value;
                    // Sets bit 0 of Lifttype5; for example, 0x0004 | 1 gives 0x0005. The int cast
                    // is what lets the bitwise operator work on the enum value.
                    liftType5_Trainer = (LiftType5)((int)liftType5_Trainer | 1);
                    foreach (var motorsafety in product.GetMotorSafetyModules())
                    {
                        motorsafety.SetMotorsafetyParameter(MotorsafetyParameter.Lifttype5, (ushort)liftType5_Trainer);
                    }
                    break;
                case ProductFeatures.WiFi:
                    var liftType4_WiFi = (LiftType4)product.GetMotorSafetyModules().First().GetMotorsafetyParameter(MotorsafetyParameter.Lifttype4).Value;
                    liftType4_WiFi = liftType4_WiFi.EnableWiFi();
                    foreach (var motorsafety in product.GetMotorSafetyModules())
                    {
                        motorsafety.SetMotorsafetyParameter(MotorsafetyParameter.Lifttype4, (ushort)liftType4_WiFi);
                    }
                    break;
                case ProductFeatures.Ir:
                    var liftType4_IR = (LiftType4)product.GetMotorSafetyModules().First().GetMotorsafetyParameter(MotorsafetyParameter.Lifttype4).Value;
                    liftType4_IR = liftType4_IR.EnableIR();
                    foreach (var motorsafety in product.GetMotorSafetyModules())
                    {
                        motorsafety.SetMotorsafetyParameter(MotorsafetyParameter.Lifttype4, (ushort)liftType4_IR);
                    }
                    break;
                case ProductFeatures.Turbo:
                    // GetTurboSpeed is called inside the loop, so the speed is worked out again
                    // for each module, each time from the first module's current speed.
                    foreach (var motorsafety in product.GetMotorSafetyModules())
                    {
                        motorsafety.SetLiftTurboSettings(new LiftTurboSettings(enabled: true, speedMillimetersPerSecond: GetTurboSpeed()));
                    }
                    break;
            }

            return featureEnabled;
        }

        /// <summary>
        /// Chooses the turbo speed from the first module's current lift speed and the product type.
        /// The speed is checked before the type: below 40 it is returned unchanged, so 30 gives 30
        /// for any type, even NA. Otherwise Alpha, Beta and Gamma get 80, Delta, Epsilon and Theta
        /// get 100, and FloorLifter keeps its own speed, so 60 gives 60. NA, Unknown and any other
        /// type throw NotImplementedException, which Enable passes on to its caller.
        /// </summary>
        private ushort GetTurboSpeed()
        {
            var speed = product.GetMotorSafetyModules().First().GetLiftSpeedMillimetersPerSecond();
            if (speed < MinSpeedTurbo)
            {
                return speed;
            }
            switch (product.Type)
            {
                case ProductType.Alpha:
                case ProductType.Beta:
                case ProductType.Gamma:
                    return SlowTurbo;
                case ProductType.FloorLifter:
                    return speed;
                case ProductType.Delta:
                case ProductType.Epsilon:
                case ProductType.Theta:
                    return FastTurbo;
                case ProductType.NA:
                case ProductType.Unknown:
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Reports a feature from the first module only. With no modules it returns false rather
        /// than letting First() throw. Features with no case also give false.
        /// </summary>
        public bool IsEnabled(ProductFeatures productFeature)
        {
            if (product.GetMotorSafetyModules().Count > 0)
            {
                bool featureEnabled = false;

                switch (productFeature)
                {
                    case ProductFeatures.Service:
                        featureEnabled = ((LiftType4)product.GetMotorSafetyModules().First().GetMotorsafetyParameter(MotorsafetyParameter.Lifttype4).Value).HasService();
                        break;
                    case ProductFeatures.Clm:
                        featureEnabled = ((LiftType4)product.GetMotorSafetyModules().First().GetMotorsafetyParameter(MotorsafetyParameter.Lifttype4).Value).HasCLM();
                        break;
                    case ProductFeatures.Scale:
                        featureEnabled = ((LiftType4)product.GetMotorSafetyModules().First().GetMotorsafetyParameter(MotorsafetyParameter.Lifttype4).Value).HasScale();
                        break;
                    case ProductFeatures.ScaleClassIII:
                        featureEnabled = ((LiftType4)product.GetMotorSafetyModules().First().GetMotorsafetyParameter(MotorsafetyParameter.Lifttype4).Value).HasScaleClass3();
                        break;
                    case ProductFeatures.Trainer:
                        // A missing Lifttype5 setting, signalled by SettingUnavailableException,
                        // counts as Trainer being off. None of the Lifttype4 reads have this
                        // guard.
                        try
                        {
                            featureEnabled = ((LiftType5)product.GetMotorSafetyModules().First().GetMotorsafetyParameter(MotorsafetyParameter.Lifttype5).Value).HasTrainer();
                        }
                        catch (Exceptions.ThirdGen.ModuleSettings.SettingUnavailableException)
                        {
                            // Do nothing, featureEnabled remains false
                        }
                        break;
                    case ProductFeatures.WiFi:
                        featureEnabled = ((LiftType4)product.GetMotorSafetyModules().First().GetMotorsafetyParameter(MotorsafetyParameter.Lifttype4).Value).HasWifi();
                        break;
                    case ProductFeatures.Ir:
                        featureEnabled = ((LiftType4)product.GetMotorSafetyModules().First().GetMotorsafetyParameter(MotorsafetyParameter.Lifttype4).Value).HasIR();
                        break;
                    case ProductFeatures.Turbo:
                        // Enabled is nullable, and an unknown turbo state counts as disabled.
                        featureEnabled = product.GetMotorSafetyModules().First().GetLiftTurboSettings().Enabled ?? false;
                        break;
                }
                return featureEnabled;
            }
            return false;
        }

        /// <summary>
        /// Every feature gets null, because this handler keeps no expiry dates.
        /// </summary>
        public DateTime? GetExpiryDate(ProductFeatures productFeature)
        {
            return null;
        }

        /// <summary>
        /// This is an explicit interface implementation, so it can only be reached through
        /// IProductFeatureHandler. Every call throws NotImplementedException.
        /// </summary>
        void IProductFeatureHandler.SetExpiryDate(ProductFeatures productFeature, DateTime date)
        {
            throw new NotImplementedException();
        }
    }
}
