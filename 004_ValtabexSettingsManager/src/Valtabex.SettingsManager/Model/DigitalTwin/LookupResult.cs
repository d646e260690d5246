/*
 * Product lookup result: identity fields, motor and strap counts, and manufacture data. It also
 * holds lists of components, hardware, features and reported test results.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valtabex.SettingsManager.Model.DigitalTwin
{
    public class LookupResult
    {
        public string name { get; set; }
        public string ean { get; set; }
        public string description { get; set; }
        public string serialNumber { get; set; }
        public string productNumber { get; set; }
        public string specialFeature { get; set; }
        public string liftType { get; set; }
        public int weight { get; set; }
        public int motors { get; set; }
        public int horizontalMotors { get; set; }
        public int straps { get; set; }
        public DateTime manufactureDate { get; set; }
        public string manufactureOrder { get; set; }
        public List<Component> components { get; set; }
        public List<Hardware> hardware { get; set; }
        public List<Feature> features { get; set; }
        public List<ReportedResult> reportedResults { get; set; }

        /// <summary>
        /// True only when some feature has exactly this name and is active. The possible flag is
        /// ignored here, unlike in ProductDetails, and a null features list throws.
        /// </summary>
        public bool HasFeature(string feature)
        {
            return features.Any(x => x.name == feature && x.active);
        }
    }
}
