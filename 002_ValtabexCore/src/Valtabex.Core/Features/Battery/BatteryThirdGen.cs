/*
 * Implements the battery feature for third-generation products through their Motorsafety modules.
 * Battery states are reset on every such module, but the standby timer only on the first.
 */
using Valtabex.Core.Model;
using Valtabex.Core.Modules.MpcPlatform.Mpc;
using Valtabex.Core.Modules.ThirdGen;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist.Mpc;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valtabex.Core.Features.Battery
{
    internal class BatteryThirdGen : IBattery
    {
        public Product Product { get; set; }

        public void ResetBatteryStatus()
        {
            foreach (Motorsafety msModule in Product.GetMotorSafetyModules())
            {
                msModule.ResetBatteryStates();
            }
        }
        public void ResetStandbyTimer()
        {
            // First throws InvalidOperationException if the product has no Motorsafety module.
            Product.GetMotorSafetyModules().First().ResetStandbyTimer();
        }

        public List<BatteryStatus> GetBatteryStatus()
        {
            throw new NotImplementedException("Battery status retrieval is not implemented for MS modules.");
        }
    }
}
