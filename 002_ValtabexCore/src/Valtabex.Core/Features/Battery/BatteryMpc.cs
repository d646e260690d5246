/*
 * Implements the battery feature for products built from Mpc modules, reading the module list from
 * Product on every call. Resetting battery states goes to every Mpc module, while the standby
 * timer reset goes only to the first.
 */
using Valtabex.Core.Model;
using Valtabex.Core.Modules.MpcPlatform.Mpc;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist.Mpc;
using System.Collections.Generic;
using System.Linq;

namespace Valtabex.Core.Features.Battery
{
    internal class BatteryMpc : IBattery
    {
        public Product Product { get; set; }

        public void ResetBatteryStatus()
        {
            foreach(Mpc mpc in Product.GetMpcModules())
            {
                mpc.ResetBatteryStates();
            }
        }

        public void ResetStandbyTimer()
        {
            Product.GetMpcModules().First().ResetStandbyTimer();
        }

        public List<BatteryStatus> GetBatteryStatus()
        {
            var hoists = Product.GetAllModules<Mpc>();
            List<BatteryStatus> batteryStatus = new List<BatteryStatus>();
            foreach (var hoist in hoists)
            {
                GetBatteryStatusResponse rsp = hoist.GetBatteryStatus();

                // Each response is read as holding two batteries, at indexes 0 and 1, so the
                // result has two entries per hoist. For example, two hoists give four entries, in
                // the order the hoists are returned.
                batteryStatus.Add(new BatteryStatus(rsp.State[0], rsp.VoltageMv[0], rsp.Adc[0]));
                batteryStatus.Add(new BatteryStatus(rsp.State[1], rsp.VoltageMv[1], rsp.Adc[1]));
            }
            return batteryStatus;
        }
    }
}
