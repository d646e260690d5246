/*
 * Reads the five lift-type parameters and the turbo-boost parameter from the leader motorsafety 1
 * address, parses them into a configured product, and records that product's system id as the one
 * expected later. It then reconciles the modules found on the bus with the modules the
 * configuration calls for. On full identification, configured modules that were not found get a
 * missing error. Found modules the configuration lacks get a should-not-be-present error, and
 * every found module is moved into the configured product. Features are pruned according to module
 * errors, and the configured product replaces Context.Product before the main motorsafety
 * system-id check runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valtabex.Core.Enums;
using Valtabex.Core.Extensions.LiftTypes;
using Valtabex.Core.Extensions.Versions;
using Valtabex.Core.Features.Clm;
using Valtabex.Core.Features.LiftLog;
using Valtabex.Core.Features.Scale;
using Valtabex.Core.Features.Trainer;
using Valtabex.Core.Features.WiFi;
using Valtabex.Core.Model;
using Valtabex.Core.Modules.ThirdGen;
using Valtabex.Core.Modules.ThirdGen.AuxModule;
using Valtabex.Core.Modules.ThirdGen.Communication;
using Valtabex.Core.Modules.ThirdGen.HandControl;
using Valtabex.Core.ModuleHandler.ThirdGen.Identification;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.SharedThirdGenMpc;
using Valtabex.Message.Hoist.ThirdGen;

namespace Valtabex.Core.Identification.States.ThirdGen
{
    internal class CheckConfiguration : IdentificationState
    {
        public override IReadOnlyList<IdentificationState> PossibleNextStates => new List<IdentificationState>()
        {
            new CheckMainMotorsafetySystemId(),
        };

        protected override Type RunAndGetTypeOfNext()
        {
            // Keeps the product built from bus probing; its modules are merged into
            // configuredProduct below, and Context.Product is replaced only at the end.
            Product product = Context.Product;

            // Each read falls back to 0 when the response carries parameter id ushort.MaxValue or
            // a different id, so an unreadable lift type becomes that enum's zero value.
            LiftType1 liftType1 = (LiftType1)ReadParameterValue(MotorsafetyParameter.Lifttype1);
            LiftType2 liftType2 = (LiftType2)ReadParameterValue(MotorsafetyParameter.Lifttype2);
            LiftType3 liftType3 = (LiftType3)ReadParameterValue(MotorsafetyParameter.Lifttype3);
            LiftType4 liftType4 = (LiftType4)ReadParameterValue(MotorsafetyParameter.Lifttype4);
            LiftType5 liftType5 = (LiftType5)ReadParameterValue(MotorsafetyParameter.Lifttype5);
            ushort turboBoost = (ushort)ReadParameterValue(MotorsafetyParameter.TurboBoost);

            // If the leader motorsafety 1 runs floor-lifter firmware but the stored lift type is
            // not a floor lifter, GL5 is forced so the parsed product agrees with the firmware.
            // The version request is sent only when that module was found.
            if (product.HasModule<LeaderMotorsafety1>() && GetFwVersion(product.GetModule<LeaderMotorsafety1>()).IsFloorLifterMotorsafetyVersion() && !liftType1.IsFloorLifter())
            {
                liftType1 = LiftType1.GL5;
            }

            Product configuredProduct = ThirdGenLiftTypeParser.Parse(liftType1, liftType2, liftType3, liftType4, liftType5, turboBoost);
            // The configured product uses the same link, so later states can keep talking through
            // Context.Link after the swap at the end.
            configuredProduct.Link = Context.Link;

            // CheckSystemIdValues later compares each motorsafety module's system id against this
            // value.
            Context.ExpectedSystemId = ProductHandler.GetSystemId(configuredProduct);

            // The found generic leader motorsafety 1 and aux module are swapped for floor-lifter
            // types before the merge, because the merge matches modules by exact runtime type.
            // ReplaceModule does nothing for a module that was not found.
            if (configuredProduct.IsFloorLifter())
            {
                ReplaceModule<LeaderMotorsafety1>(product, new FloorLifterMotorsafety());
                ReplaceModule<LeaderAuxModule>(product, new FloorLifterAuxModule());
            }

            bool markedModulesWithTransparentLink = false;
            // On other identification types, configured modules that were not found get no missing
            // error, and no transparent-link flags are added.
            if (Context.IdentificationType == IdentificationType.Full)
            {
                markedModulesWithTransparentLink = MarkMissingModules(configuredProduct, product.Modules);
            }

            // All found modules are added, including unexpected ones, which carry a
            // should-not-be-present error unless they are hand controls.
            MoveFoundModulesIntoConfiguredProduct(configuredProduct, product.Modules);

            // This is true only when a missing module was neither the leader motorsafety 1 nor a
            // hand control.
            if (markedModulesWithTransparentLink)
            {
                MarkModulesWithTransparentLink(configuredProduct);
            }

            // Pruning runs last so it sees the missing and should-not-be-present errors added
            // above.
            RemoveFeaturesBasedOnModuleErrors(configuredProduct);

            Context.Product = configuredProduct;
            return typeof(CheckMainMotorsafetySystemId);
        }

        /// <summary>
        /// Works in three tiers. Any missing module removes every feature. DW and Juno products
        /// need an error-free floor-lifter motorsafety and aux module. All other types need an
        /// error-free leader motorsafety 1 and then lose comm-dependent features selectively. For
        /// example, an error-free leader comm module carrying the legacy flag loses WiFi, scale and
        /// trainer, but keeps CLM and lift log.
        /// </summary>
        private void RemoveFeaturesBasedOnModuleErrors(Product product)
        {
            if (product.IsAnyModuleMissing())
            {
                product.RemoveAllFeatures();
            }
            else if (product.Type is ProductType.DW || product.Type is ProductType.Juno)
            {
                if (!product.HasModule<FloorLifterMotorsafety>() || product.GetModule<FloorLifterMotorsafety>().HasAnyErrors() ||
                    !product.HasModule<FloorLifterAuxModule>() || product.GetModule<FloorLifterAuxModule>().HasAnyErrors())
                {
                    product.RemoveAllFeatures();
                }
            }
            else
            {
                if (!product.HasModule<LeaderMotorsafety1>() || product.GetModule<LeaderMotorsafety1>().HasAnyErrors())
                {
                    product.RemoveAllFeatures();
                }
                else
                {
                    // A missing or faulty leader comm module, or a follower comm module that is
                    // present but faulty, removes five features; an absent follower comm module
                    // removes nothing.
                    if (!product.HasModule<LeaderCommModule>() || product.GetModule<LeaderCommModule>().HasAnyErrors() ||
                        product.HasModule<FollowerCommModule>() && product.GetModule<FollowerCommModule>().HasAnyErrors())
                    {
                        product.RemoveFeature<IWiFiThirdGen>();
                        product.RemoveFeature<IScale>();
                        product.RemoveFeature<IClm>();
                        product.RemoveFeature<ILiftLogThirdGen>();
                        product.RemoveFeature<ITrainer>();
                    }

                    if (product.HasModule<LeaderCommModule>() && product.GetModule<LeaderCommModule>().HasFlag<ModuleFlags.ThirdGen.LegacyCommModuleFlag>() ||
                        product.HasModule<FollowerCommModule>() && product.GetModule<FollowerCommModule>().HasFlag<ModuleFlags.ThirdGen.LegacyCommModuleFlag>())
                    {
                        product.RemoveFeature<IWiFiThirdGen>();
                        product.RemoveFeature<IScale>();
                        product.RemoveFeature<ITrainer>();
                    }

                    // An error on any module at all, even one not checked above, still removes
                    // WiFi.
                    if (product.HasAnyModuleErrors())
                    {
                        product.RemoveFeature<IWiFiThirdGen>();
                    }
                }
            }
        }

        /// <summary>
        /// Matching is by exact runtime type, so a found module counts as expected only if the
        /// configured product already holds a module of the same class. Hand controls are never
        /// flagged as unexpected.
        /// </summary>
        private void MoveFoundModulesIntoConfiguredProduct(Product product, IReadOnlyList<Module> foundModules)
        {
            foreach (var foundModule in foundModules)
            {
                if (!product.Modules.Where(module => module.GetType() == foundModule.GetType()).Any())
                {
                    if (!(foundModule is HandControl))
                    {
                        foundModule.AddError(new ModuleErrors.ModuleShouldNotBePresentError());
                    }
                }

                product.AddModule(foundModule);
            }
        }

        /// <summary>
        /// Every configured module without a found module of the same type gets a missing error.
        /// The method returns true only if at least one of those is neither the leader motorsafety
        /// 1 nor a hand control. For example, an unfound leader comm module gets the error and
        /// makes the result true, while an unfound hand control gets the error but leaves it false.
        /// </summary>
        private bool MarkMissingModules(Product product, IReadOnlyList<Module> foundModules)
        {
            bool hasMissingModules = false;
            foreach (var module in product.Modules)
            {
                if (!foundModules.Where(foundModule => foundModule.GetType() == module.GetType()).Any())
                {
                    module.AddError(new ModuleErrors.ModuleMissingError());

                    if (!(module is LeaderMotorsafety1) && !(module is HandControl))
                    {
                        hasMissingModules = true;
                    }
                }
            }

            return hasMissingModules;
        }

        /// <summary>
        /// Flags each third-gen module that has no missing error and is neither the leader
        /// motorsafety 1 nor a hand control. Modules already carrying the flag are skipped, so it
        /// is never added twice.
        /// </summary>
        private void MarkModulesWithTransparentLink(Product product)
        {
            foreach (var module in product.Modules)
            {
                if (module is ThirdGenModule &&
                    !module.HasError<ModuleErrors.ModuleMissingError>() &&
                    !(module is LeaderMotorsafety1) &&
                    !(module is HandControl) &&
                    !((ThirdGenModule)module).HasFlag<ModuleFlags.ThirdGen.TransparentLinkOnlyFlag>())
                {
                    ((ThirdGenModule)module).AddFlag(new ModuleFlags.ThirdGen.TransparentLinkOnlyFlag());
                }
            }
        }

        /// <summary>
        /// The new module takes over all flags and errors of the old one, then its wrong-firmware
        /// error is recomputed against its own default type. The found type comes from the old
        /// module's wrong-firmware error, or else is assumed to be the old default. If the old
        /// module reported found type X and the new default equals X, the new module has no such
        /// error; otherwise it gets one pairing its default with X.
        /// </summary>
        private void ReplaceModule<ModuleToReplaceType>(Product product, ThirdGenModule newModule)
            where ModuleToReplaceType : ThirdGenModule
        {
            if (!product.HasModule<ModuleToReplaceType>())
            {
                return;
            }

            ThirdGenModule oldModule = (ThirdGenModule)product.GetModule<ModuleToReplaceType>();
            ThirdGenSoftwareType foundType;

            if (oldModule.HasError<ModuleErrors.ThirdGen.ThirdGenWrongFirmwareError>())
            {
                foundType = oldModule.GetError<ModuleErrors.ThirdGen.ThirdGenWrongFirmwareError>().FoundType;
            }
            else
            {
                foundType = oldModule.DefaultSoftwareType;
            }

            TransferModuleFlagsAndErros(oldModule, newModule);

            // The transferred error was built against the old module's default type, so it is
            // dropped before being re-evaluated.
            if (newModule.HasError<ModuleErrors.ThirdGen.ThirdGenWrongFirmwareError>())
            {
                newModule.RemoveError<ModuleErrors.ThirdGen.ThirdGenWrongFirmwareError>();
            }

            if (foundType != newModule.DefaultSoftwareType)
            {
                newModule.AddError(new ModuleErrors.ThirdGen.ThirdGenWrongFirmwareError(newModule.DefaultSoftwareType, foundType));
            }

            product.RemoveModule<ModuleToReplaceType>();
            product.AddModule(newModule);
        }

        /// <summary>
        /// Adds every flag and error of moduleFrom to moduleTo; moduleFrom itself is not changed
        /// here.
        /// </summary>
        private void TransferModuleFlagsAndErros(ThirdGenModule moduleFrom, ThirdGenModule moduleTo)
        {
            foreach (ModuleFlag flag in moduleFrom.Flags)
            {
                moduleTo.AddFlag(flag);
            }

            foreach (ModuleError error in moduleFrom.Errors)
            {
                moduleTo.AddError(error);
            }
        }

        /// <summary>
        /// Requests the parameter from the leader motorsafety 1 address. It returns 0 if the
        /// reply's parameter field is ushort.MaxValue or names a different parameter, and the
        /// reply's value otherwise.
        /// </summary>
        private int ReadParameterValue(MotorsafetyParameter parameter)
        {
            var message = new GetEeParameterMessage(DestinationAddress.Master_MS1, (ushort)parameter);
            var response = Context.Link.Send(message) as GetEeParameterResponse;

            if (response.Parameter == ushort.MaxValue)
            {
                return 0;
            }

            if (response.Parameter != (ushort)parameter)
            {
                return 0;
            }

            return response.Value;
        }

        /// <summary>
        /// Sends a version request to the module's own address and returns the version number from
        /// the reply.
        /// </summary>
        private int GetFwVersion(ThirdGenModule module)
        {
            var message = new GetVersionMessage(module.Address);
            var response = (GetVersionResponse)Context.Link.Send(message);
            return response.Version;
        }
    }
}
