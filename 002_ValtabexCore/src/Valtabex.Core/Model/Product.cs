using System;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using Valtabex.Message.Link;
using Valtabex.Core.Enums;
using Valtabex.Core.Features;
using Valtabex.Core.Extensions;
using Valtabex.Message.Enums;
using Valtabex.Core.Modules.MpcPlatform.Md;
using Valtabex.Core.Utils;
using Valtabex.Core.Modules.MpcPlatform.Mpc;
using Valtabex.Core.ModuleHandler.Mpc.Firmware;
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Exceptions.FirmwareUpgrade;
using Valtabex.Core.Features.Settings;
using Valtabex.Core.Modules.MpcPlatform.WiFi;
using Valtabex.Core.Modules.ThirdGen;
using Valtabex.Core.Modules.ThirdGen.AuxModule;
using Valtabex.Core.Modules.ThirdGen.Communication;
using Valtabex.Core.Modules.ThirdGen.HandControl;
using Valtabex.Core.ModuleHandler.ThirdGen.Firmware;
using Valtabex.Core.ProductFeatureHandler;
using Valtabex.Core.Modules.ScPlatform;
using Valtabex.Core.ModuleHandler.Sc.Firmware;
using Valtabex.Core.Extensions.LiftTypes;

namespace Valtabex.Core.Model
{
    /// <summary>
    /// A Valtabex product to identify on a device
    /// </summary>
    public class Product
    {
        /// <summary>
        /// Container for all product features
        /// </summary>
        private readonly Dictionary<Type, IFeature> featuresContainer;

        /// <summary>
        /// Container for all modules identified
        /// </summary>
        private readonly Dictionary<Type, Module> modulesContainer;

        private IProductFeatureHandler productFeatureHandler;

        #region Properties

        /// <summary>
        /// Return the identified product type for this instance
        /// </summary>
        /// <value>Product type</value>
        public ProductType Type { get; internal set; }

        /// <summary>
        /// Return identified lifter generation
        /// </summary>
        /// <value>Lifter generation</value>
        public LiftGeneration LiftGeneration { get; private set; }

        /// <summary>
        /// Return all features for this products
        /// </summary>
        /// <value>Features</value>
        public IReadOnlyList<IFeature> Features
        {
            get
            {
                // Returns a copy, so callers may add or remove features while iterating the
                // result.
                return new List<IFeature>(featuresContainer.Values);
            }
        }

        /// <summary>
        /// Return all modules for this product
        /// </summary>
        /// <value>Module</value>
        public IReadOnlyList<Module> Modules
        {
            get
            {
                // Returns a copy, so callers may add or remove modules while iterating the result.
                return new List<Module>(modulesContainer.Values);
            }
        }


        public Message.Link.ILink Link { get; set; }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="Product"/> class
        /// </summary>
        /// <param name="type">Type.</param>
        /// <param name="liftGeneration">Lift generation.</param>
        public Product(ProductType type, LiftGeneration liftGeneration)
        {
            this.Type = type;
            this.LiftGeneration = liftGeneration;
            featuresContainer = new Dictionary<Type, IFeature>();
            modulesContainer = new Dictionary<Type, Module>();

            // Only Gen3, Mpc and Sc get a feature handler. For any other generation
            // productFeatureHandler stays null, and the product feature methods below throw
            // NullReferenceException.
            switch (this.LiftGeneration)
            {
                case LiftGeneration.Gen3:
                    productFeatureHandler = new ProductFeatureHandlerThirdGen(this);
                    break;
                case LiftGeneration.Mpc:
                    productFeatureHandler = new ProductFeatureHandlerMpc(this);
                    break;
                case LiftGeneration.Sc:
                    productFeatureHandler = new ProductFeatureHandlerSc(this);
                    break;
            }
        }

        /// <summary>
        /// Builds the order in which 3rd gen modules enter bootloader: HandControlV1, then
        /// HandControlV2, then LeaderMotorsafety1, then every other ThirdGenModule.
        /// ExitBooloaderThirdGen walks the same list in reverse, so the two must stay in step.
        /// </summary>
        private List<ThirdGenModule> GetOrderedListForEnterBootLoader()
        {

            List<ThirdGenModule> thirdGenModules = new List<ThirdGenModule>();
            if (HasModule<HandControlV1>())
            { // HC V1
                thirdGenModules.Add(GetModule<HandControlV1>());
            }
            if (HasModule<HandControlV2>())
            { // HC V2
                thirdGenModules.Add(GetModule<HandControlV2>());
            }
            if (HasModule<LeaderMotorsafety1>())
            { // CPU/Motorsafety
                thirdGenModules.Add(GetModule<LeaderMotorsafety1>());
            }
            // Modules are keyed by concrete type, so each of the three types above appears once.
            // Excluding them here keeps them from being added a second time. The remaining modules
            // follow in dictionary enumeration order.
            foreach (ThirdGenModule module in GetAllModules<ThirdGenModule>())
            {
                if (module != null && !(module is HandControlV1) && !(module is HandControlV2) && !(module is LeaderMotorsafety1))
                {
                    // Follower module, add
                    thirdGenModules.Add(module);
                }
            }
           
            return thirdGenModules;

        }

        /// <summary>
        /// Bring all the modules into bootloader mode on a 3rd gen product
        /// </summary>
        public void EnterBootloaderThirdGen()
        {

            // Stops at the first module that fails and throws with its address. Modules earlier in
            // the list are left in bootloader mode.
            foreach (ThirdGenModule module in GetOrderedListForEnterBootLoader())
            {
                bool result = module.EnterBootloader();
                if (!result)
                {
                    throw new FirmwareUpgradeException(module.Address, "Unable to enter bootloader");
                }
            }
        }

        /// <summary>
        /// Exit all the modules from bootloader on a 3rd gen product
        /// </summary>
        public void ExitBooloaderThirdGen()
        {

            // Reverse of the enter order: followers exit first, then LeaderMotorsafety1, then the
            // hand controls. A failure throws and leaves the rest still in bootloader.
            foreach (ThirdGenModule module in GetOrderedListForEnterBootLoader().AsEnumerable().Reverse())
            {
                bool result = module.ExitBootloader();
                if (!result)
                {
                    throw new FirmwareUpgradeException(module.Address, "Unable to exit bootloader");
                }
            }
        }


        /// <summary>
        /// Add a product feature
        /// </summary>
        /// <returns>Instance of this product</returns>
        /// <param name="feature">Product feature</param>
        /// <typeparam name="FeatureType">Feature type parameter</typeparam>
        public Product AddFeature<FeatureType>(FeatureType feature) where FeatureType : IFeature
        {
            // Features are stored and looked up by typeof(FeatureType). Registering under a
            // concrete class would make HasFeature/GetFeature with the interface miss it. Calling
            // AddFeature<ISettingsMpc>(x) stores x under ISettingsMpc even if x implements more
            // interfaces.
            if (!typeof(FeatureType).IsInterface)
            {
                throw new ArgumentException("The provided type parameter must be an interface.");
            }

            // A feature already registered for this interface is replaced, not duplicated.
            this.featuresContainer[typeof(FeatureType)] = feature;
            feature.Product = this;

            return this;
        }

        /// <summary>
        /// Check if current product has a product feature of given type
        /// </summary>
        /// <returns><c>true</c>, if product has feature was ed, <c>false</c> otherwise.</returns>
        /// <typeparam name="FeatureType">The 1st type parameter.</typeparam>
        public bool HasFeature<FeatureType>() where FeatureType : IFeature
        {
            return this.featuresContainer.ContainsKey(typeof(FeatureType));
        }

        /// <summary>
        /// Get a product feature by type
        /// </summary>
        /// <returns>Product feature.</returns>
        /// <typeparam name="FeatureType">Product feature type parameter.</typeparam>
        public FeatureType GetFeature<FeatureType>() where FeatureType : IFeature
        { 
            // Throws KeyNotFoundException when the feature was not added; check HasFeature first.
            return (FeatureType) featuresContainer[typeof(FeatureType)];
        }

        internal void RemoveFeature<FeatureType>() where FeatureType : IFeature
        {
            featuresContainer.Remove(typeof(FeatureType));
        }

        internal void RemoveAllFeatures()
        {
            featuresContainer.Clear();
        }

        /// <summary>
        /// Add an identified module
        /// </summary>
        /// <returns>Instance of this product</returns>
        /// <param name="module">Product module</param>
        public Product AddModule(Module module)
        {
            // Keyed by the runtime type, so HasModule, GetModule and RemoveModule only match the
            // exact concrete type, never a base class. Use GetAllModules for base types. Adding a
            // second module of the same type replaces the first.
            modulesContainer[module.GetType()] = module;
            module.Product = this;

            return this;
        }

        public void RemoveModule<ModuleType>() where ModuleType : Module
        {
            this.modulesContainer.Remove(typeof(ModuleType));
        }

        /// <summary>
        /// Check if any modules are currently identified on this product
        /// </summary>
        /// <returns><c>true</c>, if any modules are identified, <c>false</c> otherwise.</returns>
        public bool HasAnyModules()
        {
            return modulesContainer.Count > 0;
        }

        /// <summary>
        /// Check if module of given type has been identified
        /// </summary>
        /// <returns><c>true</c>, if module was ed, <c>false</c> otherwise.</returns>
        /// <typeparam name="ModuleType">Module type parameter</typeparam>
        public bool HasModule<ModuleType>() where ModuleType : Module
        {
            return modulesContainer.ContainsKey(typeof(ModuleType));
        }

        /// <summary>
        /// Get a module by type
        /// </summary>
        /// <returns>The module.</returns>
        /// <typeparam name="ModuleType">Module type parameter</typeparam>
        public ModuleType GetModule<ModuleType>() where ModuleType : Module
        {
            // Throws KeyNotFoundException when no module of exactly this type was added; check
            // HasModule first.
            return (ModuleType) modulesContainer[typeof(ModuleType)];
        }

        /// <summary>
        /// Get all modules of a given type
        /// </summary>
        /// <returns>The modules.</returns>
        /// <typeparam name="ModuleType">Module type parameter.</typeparam>
        public IReadOnlyList<ModuleType> GetAllModules<ModuleType>()
        where ModuleType : Module
        {
            // Matches by "is", so a base type such as Motorsafety or CommModule returns every
            // module deriving from it. The result is empty when none match.
            return new List<ModuleType>(
                Modules.Where(module => module is ModuleType)
                .Select(module => (ModuleType) module));
        }

        public bool HasAnyModuleErrors()
        {
            // Returns true on the first module with any error. An empty product returns false.
            foreach (Module module in Modules)
            {
                if (module.HasAnyErrors())
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsAnyModuleMissing()
        {
            foreach (Module module in Modules)
            {
                // Returns true as soon as any module reports ModuleMissingError.
                if (module.HasError<Core.ModuleErrors.ModuleMissingError>())
                {
                    return true;
                }
               
            }
            return false;

        }

        public bool IsHoistProtocolTooOld()
        {
            foreach (Module module in Modules)
            {
                // Returns true as soon as any module reports the hoist protocol as too old.
                if (module.HasError<Core.ModuleErrors.MpcPlatform.MpcHoistProtocolTooOld>())
                {
                    return true;
                }
                
            }
            return false;

        }

        public bool IsHoistProtocolTooNew()
        {
            foreach (Module module in Modules)
            {
                // Returns true as soon as any module reports the hoist protocol as too new.
                if (module.HasError<Core.ModuleErrors.MpcPlatform.MpcHoistProtocolTooNew>())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Upgrade all identified modules found on this hoist
        /// </summary>
        /// <remarks>
        /// Only if there are any errors related to firmware upgrade will it upgrade
        /// Wireless modules will not be upgraded with this method
        /// </remarks>
        /// <returns><c>true</c>, if any firmware upgrade was successful, <c>false</c> otherwise.</returns>
        /// <param name="firmwareBundle">Firmware bundle with type</param>
        public bool UpgradeFirmware(Dictionary<FirmwarePlatform, FirmwareContainer> firmwareBundle, FirmwareUpgradeEventHandler eventHandler = null, bool forceUpgrade = false, bool forceWiFiUpgrade = false,Product identifiedProduct = null, bool isTwin = false, bool floorLifter = false)
        {

            bool ret = false;
            //Locking resource to allow shared bootloader and firmware uploads
           
            try
            {
                // Exclusive access is held for the whole upgrade. The finally block releases it on
                // success, on failure and on an unsupported generation. Link must be set before
                // calling.
                Link.AcquireExclusiveAcess();
                switch (LiftGeneration)
                {
                    case LiftGeneration.Mpc:
                        // Only the Mpc handler takes forceWiFiUpgrade and isTwin. floorLifter is
                        // only passed to the Gen3 handler. The other flags are ignored for
                        // generations that do not take them.
                        ret = new MpcFirmwareUpgradeHandler().UpgradeFirmware(firmwareBundle, eventHandler, forceUpgrade, forceWiFiUpgrade, identifiedProduct, isTwin);
                        break;
                    case LiftGeneration.Gen3:
                        ret = new ThirdGenFirmwareUpgradeHandler().UpgradeFirmware(firmwareBundle, eventHandler, forceUpgrade, identifiedProduct, floorLifter);
                        break;
                    case LiftGeneration.Sc:
                        ret = new ScFirmwareUpgradeHandler().UpgradeFirmware(firmwareBundle, eventHandler, forceUpgrade, identifiedProduct);
                        break;
                    default:
                        throw new NotImplementedException($"Upgrade firmware not supported for {LiftGeneration}");
                }

           
            }
            finally
            {
                Link.ReleaseExclusiveAccess();
            }

            return ret;
        }
    
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // Lists the type and generation, then each feature, then each module with its flags
            // (3rd gen only) and errors, by type name.
            sb.AppendLine(Type.ToString());
            sb.AppendLine(LiftGeneration.ToString());

            sb.AppendLine($"    Features:");
            foreach (var feature in Features)
            {
                sb.AppendLine($"        {feature.GetType().Name}");
            }
           
            sb.AppendLine($"    Modules:");
            foreach (var module in Modules)
            {
                sb.AppendLine($"        {module.GetType().Name}:");
                if (module is ThirdGenModule)
                {
                    sb.AppendLine($"           Flags:");
                    foreach (var flag in ((ThirdGenModule)module).Flags)
                    {
                        sb.AppendLine($"               {flag.GetType().Name}");
                    }
                }
                sb.AppendLine($"           Errors:");
                foreach (var error in module.Errors)
                {
                    sb.AppendLine($"               {error.GetType().Name}");
                }
            }

            return sb.ToString();
        }


        public IReadOnlyList<Mpc> GetMpcModules(HoistRole? hoistRole = null)
        {
            var list = new List<Mpc>();
            var leaderMpcBasicList = this.GetAllModules<LeaderMpcBasic>();
            var leaderMpcAdvancedList = this.GetAllModules<LeaderMpcAdvanced>();
            var followerMpcBasicList = this.GetAllModules<FollowerMpcBasic>();
            var followerMpcAdvancedList = this.GetAllModules<FollowerMpcAdvanced>();

            // A null role returns both leader and follower modules, leaders first. A given role
            // returns only that role's modules.
            if (hoistRole is null || hoistRole is HoistRole.LeaderHoist)
            {
                list.AddRange(leaderMpcBasicList);
                list.AddRange(leaderMpcAdvancedList);
            }
            if (hoistRole is null || hoistRole is HoistRole.FollowerHoist)
            {
                list.AddRange(followerMpcBasicList);
                list.AddRange(followerMpcAdvancedList); 
            }

            return list;
        }

        public IReadOnlyList<MpcBase> GetMpcBaseModules(HoistRole? hoistRole = null)
        {
            var list = new List<MpcBase>();
            var leaderMpcBaseList = this.GetAllModules<LeaderMpcBase>();
            var followerMpcBaseList = this.GetAllModules<FollowerMpcBase>();


            if (hoistRole is null || hoistRole is HoistRole.LeaderHoist)
            {
                list.AddRange(leaderMpcBaseList);
            }
            if (hoistRole is null || hoistRole is HoistRole.FollowerHoist)
            {
                list.AddRange(followerMpcBaseList);
            }

            return list;
        }

        public IReadOnlyList<MpcAdvanced> GetMpcAdvancedModules(HoistRole? hoistRole = null)
        {
            var list = new List<MpcAdvanced>();
            var leaderMpcAdvancedList = this.GetAllModules<LeaderMpcAdvanced>();
            var followerMpcAdvancedList = this.GetAllModules<FollowerMpcAdvanced>();

            if (hoistRole is null || hoistRole is HoistRole.LeaderHoist)
            {
                list.AddRange(leaderMpcAdvancedList);
            }
            if (hoistRole is null || hoistRole is HoistRole.FollowerHoist)
            {
                list.AddRange(followerMpcAdvancedList);
            }

            return list;
        }

        /// <summary>
        /// Get all MD modules
        /// </summary>
        /// <returns>The md modules.</returns>
        public IReadOnlyList<Md> GetMdModules(HoistRole? hoistRole = null)
        {
            var list = new List<Md>();
            var leaderMdBasicList = this.GetAllModules<LeaderMdBasic>();
            var leaderMdAdvanced1List = this.GetAllModules<LeaderMdAdvanced1>();
            var leaderMdAdvanced2List = this.GetAllModules<LeaderMdAdvanced2>();
            var followerMdBasicList = this.GetAllModules<FollowerMdBasic>();
            var followerMdAdvanced1List = this.GetAllModules<FollowerMdAdvanced1>();
            var followerMdAdvanced2List = this.GetAllModules<FollowerMdAdvanced2>();

            if (hoistRole is null || hoistRole is HoistRole.LeaderHoist)
            {
                list.AddRange(leaderMdBasicList);
                list.AddRange(leaderMdAdvanced1List);
                list.AddRange(leaderMdAdvanced2List);
            }
            if (hoistRole is null || hoistRole is HoistRole.FollowerHoist)
            {
                list.AddRange(followerMdBasicList);
                list.AddRange(followerMdAdvanced1List);
                list.AddRange(followerMdAdvanced2List);
            }

            return list;
        }

        /// <summary>
        /// Get all motorsafeties on this product
        /// </summary>
        /// <returns>Motorsafeties.</returns>
        public IReadOnlyList<Motorsafety> GetMotorSafetyModules(HoistRole? hoistRole = null)
        {
            var list = new List<Motorsafety>();
            var leaderMotorsafety1 = this.GetAllModules<LeaderMotorsafety1>();
            var leaderMotorsafety2 = this.GetAllModules<LeaderMotorsafety2>();
            var followerMotorsafety1 = this.GetAllModules<FollowerMotorsafety1>();
            var followerMotorsafety2 = this.GetAllModules<FollowerMotorsafety2>();
            // The floor lifter motorsafety is listed under the leader role.
            var floorLifterMotorsafetyList = this.GetAllModules<FloorLifterMotorsafety>();

            if (hoistRole is null || hoistRole is HoistRole.LeaderHoist)
            {
                list.AddRange(leaderMotorsafety1);
                list.AddRange(leaderMotorsafety2);
                list.AddRange(floorLifterMotorsafetyList);
            }
            if (hoistRole is null || hoistRole is HoistRole.FollowerHoist)
            {
                list.AddRange(followerMotorsafety1);
                list.AddRange(followerMotorsafety2);
            }

            // Filtering works on a copy because removing from the list being enumerated would
            // throw.
            var finalList = new List<Motorsafety>(list);
            foreach (var item in list)
            {
                // Keeps a module only when every bit of its SystemIdMask is set in the hardware
                // system id. Mask 0b0110 with id 0b0111 gives 0b0110 and is kept. With id 0b0101
                // it gives 0b0100 and is removed. A zero mask is always kept.
                if ((item.SystemIdMask & ProductHandler.GetHwSystemId(this)) != item.SystemIdMask)
                {
                    finalList.Remove(item);
                }
            }
            return finalList;
        }

        /// <summary>
        /// Get all communication modules
        /// </summary>
        /// <returns>The comm modules.</returns>
        public IReadOnlyList<CommModule> GetCommModules(HoistRole? hoistRole = null)
        {
            var list = new List<CommModule>();
            var leaderComm = this.GetAllModules<LeaderCommModule>();
            var followerComm = this.GetAllModules<FollowerCommModule>();

            if (hoistRole is null || hoistRole is HoistRole.LeaderHoist)
            {
                list.AddRange(leaderComm);
            }
            if (hoistRole is null || hoistRole is HoistRole.FollowerHoist)
            {
                list.AddRange(followerComm);
            }

            var finalList = new List<CommModule>(list);
            foreach (var item in list)
            {
                // Same mask rule as for motorsafeties: every bit of SystemIdMask must be present
                // in the hardware system id.
                if ((item.SystemIdMask & ProductHandler.GetHwSystemId(this)) != item.SystemIdMask)
                {
                    finalList.Remove(item);
                }
            }
            return finalList;
        }

        /// <summary>
        /// Get all aux modules
        /// </summary>
        /// <returns>The aux modules.</returns>
        public IReadOnlyList<AuxModule> GetAuxModules(HoistRole? hoistRole = null)
        {
            var list = new List<AuxModule>();
            var leaderAux = this.GetAllModules<LeaderAuxModule>();
            var followerAux = this.GetAllModules<FollowerAuxModule>();

            if (hoistRole is null || hoistRole is HoistRole.LeaderHoist)
            {
                list.AddRange(leaderAux);
            }
            if (hoistRole is null || hoistRole is HoistRole.FollowerHoist)
            {
                list.AddRange(followerAux);
            }

            var finalList = new List<AuxModule>(list);
            foreach (var item in list)
            {
                // Same mask rule as for motorsafeties: every bit of SystemIdMask must be present
                // in the hardware system id.
                if ((item.SystemIdMask & ProductHandler.GetHwSystemId(this)) != item.SystemIdMask)
                {
                    finalList.Remove(item);
                }
            }
            return finalList;
        }

        /// <summary>
        /// Get the hand control on hoist
        /// </summary>
        /// <returns>The hand control.</returns>
        private HandControl GetHandControl()
        {
            var handControlList = this.GetAllModules<HandControl>();
            if (handControlList.Count <= 0)
            {
                return null;
            }

            // Returns null when no hand control is identified, or when only HandControl types
            // other than V1 and V2 are present.
            return handControlList.FirstOrDefault(o => o is HandControlV1 || o is HandControlV2);
        }

        /// <summary>
        /// Get SC gen modules
        /// </summary>
        /// <returns></returns>
        public IReadOnlyList<ScGenModule> GetScModules(HoistRole? hoistRole = null)
        {
            // hoistRole is ignored; all SC modules are returned regardless of role.
            return this.GetAllModules<ScGenModule>();
        }

        /// <summary>
        /// Get the Wi-Fi modules for hoist
        /// </summary>
        /// <returns>The wi-fi.</returns>
        public WiFi GetWiFi()
        {
            if (!this.HasModule<WiFi>())
            {
                return null;
            }

            return this.GetModule<WiFi>();
        }

        /// <summary>
        /// Get all the data from the hoist
        /// </summary>
        /// <returns>The all settings.</returns>
        /// <param name="defaultSetting">Default setting</param>
        public Hoist GetAllSettings(Setting defaultSetting)
        {
            if (LiftGeneration != LiftGeneration.Mpc)
            {
                throw new Exception("GetAllSettings only supported on Mpc");
            }

            var mpcSettingHandler = new MpcSettingHandler();
            // Throws for any generation other than Mpc, checked above. Counters are read
            // separately over Link and attached to the returned hoist.
            Hoist ret = mpcSettingHandler.GetHoistWithSettings(this, defaultSetting);

            ret.counters = mpcSettingHandler.GetAllCounters(Link);
            return ret;
        }

        /// <summary>
        /// Set all the specified settings in the hoist and reboot
        /// </summary>
        /// <param name="hoist">Hoist to set</param>
        /// <param name="defaultSetting">Default setting</param>
        /// <param name="reducedSpeedSettings">MPC Reduced speed settings</param>
        public void SetAllSettings(Hoist hoist, Setting defaultSetting, bool setServiceDateAndWiFi, Dictionary<string,object> reducedSpeedSettings = null)
        {
            if (LiftGeneration != LiftGeneration.Mpc)
            {
                throw new Exception("SetAllSettings only supported on Mpc");
            }
            var mpcSettingHandler = new MpcSettingHandler();

            // After writing, the product is identified again in full, and that new instance is
            // rebooted. The module set used for the reboot then comes from the hoist as it is
            // after the settings were written, not from this instance.
            mpcSettingHandler.SetAllSettings(this, hoist, defaultSetting, setServiceDateAndWiFi, reducedSpeedSettings);
            Product identifiedProduct;
            identifiedProduct = ProductHandler.Identify(IdentificationType.Full).Product;
            identifiedProduct.Reboot();

        }

        /// <summary>
        /// Reboot the hoist
        /// </summary>
        public void Reboot()
        {
            switch (LiftGeneration)
            {
                case LiftGeneration.Mpc:
                    // For this product type the follower MPC is rebooted first, with false, before
                    // the leader is rebooted with true. GetModule throws if the follower advanced
                    // module is not identified.
                    if (Type is Message.Enums.ProductType.MinitMpcHsToUs)
                    {
                        GetModule<FollowerMpcAdvanced>().Reboot(false);
                    }
                    
                    // Only one leader MPC is rebooted; the advanced one is preferred over the
                    // basic one.
                    if (HasModule<LeaderMpcAdvanced>())
                    {
                        GetModule<LeaderMpcAdvanced>().Reboot(true);
                    }
                    else if (HasModule<LeaderMpcBasic>())
                    {
                        GetModule<LeaderMpcBasic>().Reboot(true);
                    }
                    break;

                case LiftGeneration.Gen3:
                    // Reboots LeaderMotorsafety1 if present, otherwise the floor lifter
                    // motorsafety. The remaining modules are each rebooted only when identified.
                    if (HasModule<LeaderMotorsafety1>())
                    {
                        GetModule<LeaderMotorsafety1>().Reboot();
                    }
                    else if (HasModule<FloorLifterMotorsafety>())
                    {
                        GetModule<FloorLifterMotorsafety>().Reboot();
                    }
                    if (HasModule<LeaderMotorsafety2>())
                    {
                        GetModule<LeaderMotorsafety2>().Reboot();
                    }
                    if (HasModule<FollowerMotorsafety1>())
                    {
                        GetModule<FollowerMotorsafety1>().Reboot();
                    }
                    if (HasModule<FollowerMotorsafety2>())
                    {
                        GetModule<FollowerMotorsafety2>().Reboot();
                    }
                    // LeaderAuxModule if present, otherwise the floor lifter aux module; never
                    // both.
                    if (HasModule<LeaderAuxModule>())
                    {
                        GetModule<LeaderAuxModule>().Reboot();
                    }
                    else if (HasModule<FloorLifterAuxModule>())
                    {
                        GetModule<FloorLifterAuxModule>().Reboot();
                    }
                    if (HasModule<FollowerAuxModule>())
                    {
                        GetModule<FollowerAuxModule>().Reboot();
                    }
                    if (HasModule<LeaderCommModule>())
                    {
                        GetModule<LeaderCommModule>().Reboot();
                    }
                    if (HasModule<FollowerCommModule>())
                    {
                        GetModule<FollowerCommModule>().Reboot();
                    }
                    if (HasModule<HandControlV1>())
                    {
                        GetModule<HandControlV1>().Reboot();
                    }
                    if (HasModule<HandControlV2>())
                    {
                        GetModule<HandControlV2>().Reboot();
                    }
                    break;

                case LiftGeneration.Sc:
                    // Throws InvalidOperationException when no SC module is identified.
                    GetScModules().First().Reboot();
                    break;
                default:
                    throw new NotSupportedException($"Not supported for Lift generation {LiftGeneration.ToString()}");
            }
        }


        /// <summary>
        /// Enable a product feature
        /// </summary>
        /// <returns><c>true</c>, if product feature was enabled, <c>false</c> otherwise.</returns>
        /// <param name="productFeature">Product feature</param>
        /// <param name="expiryDate">Optional parameter to specify an expiry date when the feature should not be active</param>
        public bool EnableProductFeature(ProductFeatures productFeature, DateTime? expiryDate = null)
        {
            // Enable, Disable, IsEnabled and the expiry date calls all go to the handler chosen in
            // the constructor for this lift generation.
            return productFeatureHandler.Enable(productFeature, expiryDate);
        }

        /// <summary>
        /// Disables the product feature.
        /// </summary>
        /// <param name="productFeature">Product feature</param>
        public void DisableProductFeature(ProductFeatures productFeature)
        {
            productFeatureHandler.Disable(productFeature);
        }

        /// <summary>
        /// Returns if productFeature is enabled
        /// </summary>
        /// <returns><c>true</c>, if product feature is enabled, <c>false</c> otherwise.</returns>
        /// <param name="productFeature">Product feature.</param>
        public bool HasProductFeature(ProductFeatures productFeature)
        {
            return productFeatureHandler.IsEnabled(productFeature);
        }

        /// <summary>
        /// Gets the expiry date for a product feature
        /// </summary>
        /// <returns>Nullable DateTime</returns>
        /// <param name="productFeature">Product feature</param>
        public DateTime? GetExpiryDate(ProductFeatures productFeature)
        {
            return productFeatureHandler.GetExpiryDate(productFeature);
        }

        /// <summary>
        /// Sets the expiry date for a product feature
        /// </summary>
        /// <param name="productFeature">Product feature</param>
        /// <param name="date">Expiry date</param>
        public void SetExpiryDate(ProductFeatures productFeature, DateTime date)
        {
            productFeatureHandler.SetExpiryDate(productFeature, date);
        }


        /// <summary>
        /// Returns if main hoist has product info features
        /// </summary>
        /// <returns><c>true</c>, if main hoist has product feature was ed, <c>false</c> otherwise.</returns>
        public bool HasSettingsFeature()
        {
            return HasFeature<ISettingsThirdGen>() || HasFeature<ISettingsMpc>() || HasFeature<ISettingsSc>();
        }

        /// <summary>
        /// Gets the product info
        /// </summary>
        /// <returns>The product info.</returns>
        public ProductInfo GetProductInfo()
        {
            // Settings features are checked in a fixed order: ThirdGen, then Mpc, then Sc. The
            // first one present wins.
            if (HasFeature<ISettingsThirdGen>())
            {
                return GetFeature<ISettingsThirdGen>().GetHoistProductInfo();
            }
            else
            {
                if (HasFeature<ISettingsMpc>())
                {
                    return GetFeature<ISettingsMpc>().GetHoistProductInfo();
                }
                else
                {
                    if (HasFeature<ISettingsSc>())
                    {
                        return GetFeature<ISettingsSc>().GetHoistProductInfo();
                    }
                }
                // With no settings feature, a ProductInfo built from zeros is returned instead of
                // throwing.
                return new ProductInfo(0, 0);
            }
        }

        /// <summary>
        /// Determines whether this hoist is configured or not
        /// </summary>
        /// <returns><c>true</c> if this hoist is configured; otherwise, <c>false</c>.</returns>
        public bool IsConfigured()
        {
            ulong? serialNumber = GetProductInfo().HoistSerialNumber;
            // A null serial number, zero or ulong.MaxValue all count as not configured.
            return (serialNumber != null && serialNumber != 0 && serialNumber != ulong.MaxValue);
        }

        /// <summary>
        /// Determines if hoist support horizontal motor
        /// </summary>
        /// <returns><c>true</c> if hoist has horizontal motor; otherwise, <c>false</c>.</returns>
        public bool HasHorizontalMotor()
        {

            switch (LiftGeneration)
            {

                case LiftGeneration.Gen3:
                    // Uses the first motorsafety left after the system id mask filter; First
                    // throws if none remain. The parameter value is cast to LiftType3, and that
                    // cast throws if the value is of another type.
                    return ((LiftType3)GetMotorSafetyModules().First().GetMotorsafetyParameter(MotorsafetyParameter.Lifttype3).Value).HasHorizontalMotor();
                case LiftGeneration.Mpc:
                    // A null Enabled setting on the first MPC module is treated as no horizontal
                    // motor. First throws if no MPC module is identified.
                    return GetMpcModules().First().GetHorizontalSettings().Enabled ?? false;
                case LiftGeneration.Sc:
                    // Sc hoists always report no horizontal motor.
                    return false;
           
                default:
                    throw new Exception($"Invalid LiftGeneration: {LiftGeneration}");

            }
        }

        /// <summary>
        /// Determines if hoist has a real time clock
        /// </summary>
        /// <returns><c>true</c> if this instance has rtc; otherwise, <c>false</c>.</returns>
        public bool HasRtc()
{
            // On Gen3 the clock depends on having any CommModule. No system id mask filter is
            // applied here, unlike GetCommModules. Every other generation reports true.
            if (LiftGeneration == LiftGeneration.Gen3)
            { 
            return GetAllModules<CommModule>().Any();
            }
            return true;
        }


        /// <summary>
        /// Determines if hoist has a floor lifter
        /// </summary>
        /// <returns><c>true</c> if this instance has floor lifter; otherwise, <c>false</c>.</returns>
        public bool IsFloorLifter()
        {
            // UniTwin counts as a floor lifter as well as FloorLifter.
            return Type == ProductType.FloorLifter || Type == ProductType.UniTwin;
        }

        /// <summary>
        /// Gets the charging method currently configured on the hoist
        /// </summary>
        /// <returns>Charging method.</returns>
        public ChargeMethod GetHoistChargingMethod()
        {
            // Same precedence as GetProductInfo, ThirdGen then Mpc then Sc. This method throws
            // when no settings feature exists instead of returning a default.
            if (HasFeature<ISettingsThirdGen>())
            {
                return GetFeature<ISettingsThirdGen>().GetHoistChargingMethod();
            }
            else if (HasFeature<ISettingsMpc>())
            {
                return GetFeature<ISettingsMpc>().GetHoistChargingMethod();
            }
            else if (HasFeature<ISettingsSc>())
            {
                return GetFeature<ISettingsSc>().GetHoistChargingMethod();
            }
            else
            {
                throw new Exception("No settings feature available");
            }
        }

           /// <summary>
        /// Gets the hoist buzzer level species by the hoist
        /// </summary>
        /// <returns>BuzzerLevel.</returns>
        public BuzzerLevel GetBuzzerLevel()
        {
            // Same precedence as GetHoistChargingMethod. It throws when no settings feature
            // exists.
            if (HasFeature<ISettingsThirdGen>())
            {
                return GetFeature<ISettingsThirdGen>().GetBuzzerLevel();
            }
            else if (HasFeature<ISettingsMpc>())
            {
                return GetFeature<ISettingsMpc>().GetBuzzerLevel();
            }
            else if (HasFeature<ISettingsSc>())
            {
                return GetFeature<ISettingsSc>().GetBuzzerLevel();
            }
            else
            {
                throw new Exception("No settings feature available");
            }
        }
  }

}
