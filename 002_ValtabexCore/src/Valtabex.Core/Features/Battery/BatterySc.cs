/*
 * Implements the battery feature for Sc-based products by forwarding every call to the first
 * module returned by Product.GetScModules.
 */
using Valtabex.Core.Model;
using Valtabex.Core.Modules.MpcPlatform.Mpc;
using Valtabex.Core.Modules.ScPlatform;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist.Mpc;
using System.Collections.Generic;
using System.Linq;

namespace Valtabex.Core.Features.Battery
{
    internal class BatterySc : IBattery
    {
        public Product Product { get; set; }

        public void ResetBatteryStatus()
        {
            // First throws when the list is empty, so the null-conditional call below guards only
            // against a null element, not against a product with no Sc module.
            ScGenModule module = Product.GetScModules().First();
            module?.ResetBatteryStates();
        }

        public void ResetStandbyTimer()
        {
            ScGenModule module = Product.GetScModules().First();
            module?.ResetStandbyTimer();
        }

        public List<BatteryStatus> GetBatteryStatus()
        {
            ScGenModule module = Product.GetScModules().First();
            return module.GetBatteryStatus();
        }
    }
}
