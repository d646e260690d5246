/*
 * Battery feature contract: two reset operations and a query returning a list of BatteryStatus
 * entries.
 */
using Valtabex.Core.Model;
using System.Collections.Generic;

namespace Valtabex.Core.Features.Battery
{
    public interface IBattery : IFeature
    {
        void ResetBatteryStatus();

        void ResetStandbyTimer();

        List<BatteryStatus> GetBatteryStatus();
    }
}
