/*
 * A purchased feature not yet active: its type, id, quantity with a period unit, and purchase
 * time.
 */
using System;

namespace Valtabex.SettingsManager.Model.DigitalTwin
{
    public class PendingFeature
    {
        public string featureType { get; set; }
        public int quantity { get; set; }
        public string periodUnitMeasure { get; set; }
        public DateTime purchaseDate { get; set; }
        public string featureId { get; set; }
    }
}
