/*
 * Descriptive twin tags: names, SWL, motor and strap counts, SKU, firmware, model, g-factor and a
 * finalized flag, with feature and component lists. installationDate is nullable, so a twin can
 * carry no installation date.
 */
using System;
using System.Collections.Generic;

namespace Valtabex.SettingsManager.Model.DigitalTwin
{
    public class Tags
    {
        public DateTime? installationDate { get; set; }
        public string displayName { get; set; }
        public string name { get; set; }
        public int swl { get; set; }
        public int motors { get; set; }
        public int horizontalMotors { get; set; }
        public int straps { get; set; }
        public string sku { get; set; }
        public string firmware { get; set; }
        public string model { get; set; }
        public string description { get; set; }
        public bool finalized { get; set; }
        public decimal gfactor { get; set; }
        public string sic { get; set; }
        public List<Feature> features { get; set; }
        public List<Component> components { get; set; }
    }
}
