/*
 * Maps core model objects and their type enums to the text and icon resource names the UI shows.
 * Device and module titles come from the ToLocalString lookup, while product titles use the raw
 * enum name. GetTitle accepts any object and dispatches on its runtime type to these helpers.
 */
using System;
using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using Workbench.Extensions;
using ProductType = Valtabex.Message.Enums.ProductType;

namespace Workbench.Model.Device
{
    public static class LocalizationExtensions
    {
        /// <summary>
        /// The object overloads only read Type and delegate to the enum overloads, so both give the
        /// same text.
        /// </summary>
        public static string GetModuleTitle(this IModule module)
        {
            return GetModuleTitle(module.Type);
        }

        public static string GetModuleTitle(this ModuleType moduleType)
        {
            return moduleType.ToLocalString();
        }

        public static string GetDeviceTitle(this IDevice device)
        {
            return GetDeviceTitle(device.Type);
        }

        public static string GetDeviceTitle(this DeviceType deviceType)
        {
            return deviceType.ToLocalString();
        }

        public static string GetShortDeviceTitle(this DeviceType deviceType)
        {
            // Returns the text before the first space, so a title of Hand Control gives Hand. The
            // localized title must contain a space; otherwise IndexOf yields -1 and Substring
            // throws ArgumentOutOfRangeException.
            return GetDeviceTitle(deviceType).Substring(0, GetDeviceTitle(deviceType).IndexOf(" "));
        }

        public static bool IsPhysicalDevice(this IDevice device)
        {
            // Exactly these four device types count as physical; every other type, such as Clm or
            // Wifi, returns false.
            return device.Type == DeviceType.ControlUnit ||
                   device.Type == DeviceType.HandControl ||
                   device.Type == DeviceType.Charger ||
                   device.Type == DeviceType.Motor;
        }
        
        public static string GetTitle(this object coreObject)
        {
            // Checks run in this order and the first match wins; a product whose type is Unknown
            // skips this branch and falls through to the later checks.
            if (coreObject is IProduct product && product.Type != ProductType.Unknown)
            {
                return product.Type.ToString(); 
            }
			
            if( coreObject is IDevice device)
            {
                return device.GetDeviceTitle();
            }
            if(coreObject is IModule module )
            {
                return module.GetModuleTitle();
            }
            if (coreObject is Product coreProduct)
            {
                return coreProduct.Type.ToString();
            }
            if (coreObject is Module coreModule)
            {
                return coreModule.GetModuleType().GetModuleTitle();
            }
            // Boxed enum values are accepted too, so a ModuleType or DeviceType passed as object
            // gets its localized title.
            if (coreObject is ModuleType moduleType)
            {
                return moduleType.GetModuleTitle();
            }
            if (coreObject is DeviceType deviceType)
            {
                return deviceType.GetDeviceTitle();
            }
            
            // Anything unmatched yields the enum name followed by the word product, that is,
            // Unknown product.
            return $"{ProductType.Unknown} product";
        }
        
        public static string GetProductPhoto(this ProductType typeOfProduct)
        {
            // Values are resource key names, not file paths; product types not listed return null.
            switch (typeOfProduct)
            {
                case ProductType.GH1:
                    return "GH1ProductIcon";
                case ProductType.GH2:
                    return "GH1ProductIcon";
                case ProductType.GH1F:
                    return "GH1FProductIcon";
                case ProductType.GH3:
                    return "GH3ProductIcon";
                case ProductType.GH3Plus:
                    return "GH3PlusProductIcon";
                case ProductType.GH3Twin:
                    return "GH3TwinProductIcon";
                case ProductType.GL5:
                    return "GL5ProductIcon";
                case ProductType.GLS5:
                    return "GLS5ProductIcon";
                default:
                    return null;
            }
        }

        public static string GetDeviceIcon(this DeviceType typeOfDevice)
        {
            // Only the listed device types have an icon; all others, including the physical
            // devices, return null.
            switch (typeOfDevice)
            {
                case DeviceType.Service:
                    return "ServiceDeviceIcon";
                case DeviceType.Clm:
                    return "CLMDeviceIcon";
                case DeviceType.Scale:
                    return "ScaleDeviceIcon";
                case DeviceType.ScaleClass3:
                    return "ScaleClass3DeviceIcon";
                case DeviceType.Wifi:
                    return "WiFiDeviceIcon";
                case DeviceType.Trainer:
                    return "TrainerDeviceIcon";
                default:
                    return null;
            }
        }
    }
}
