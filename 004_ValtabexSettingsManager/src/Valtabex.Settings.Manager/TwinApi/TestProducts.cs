using Valtabex.SettingsManager.Model.DigitalTwin;
using System;
using System.Collections.Generic;

namespace Valtabex.SettingsManager.TwinApi
{
    /// <summary>
    /// M3 data of test hoists (serial numbers above 9999990000, see ProductDetails.IsTestProduct): they are not in M3,
    /// so Lookup answers them from here and Provision refuses them.
    /// </summary>
    public static class TestProducts
    {
        static readonly Dictionary<string, LookupResult> products = new Dictionary<string, LookupResult>
        {
            {
                "9999990001", new LookupResult
                {
                    name = "GH1 test hoist", serialNumber = "9999990001", productNumber = "9999990", liftType = "GH1",
                    weight = 200, motors = 1, horizontalMotors = 0, straps = 1, manufactureDate = new DateTime(2020, 1, 1),
                    components = new List<Component>(), hardware = new List<Hardware>(), features = new List<Feature>(),
                    reportedResults = new List<ReportedResult>()
                }
            }
        };

        public static bool Contains(string serialNumber)
        {
            return products.ContainsKey(serialNumber);
        }

        public static LookupResult Get(string serialNumber)
        {
            return products[serialNumber];
        }
    }
}
