/*
 * Wraps a list of PendingFeature entries under one features property.
 */
using System.Collections.Generic;

namespace Valtabex.SettingsManager.Model.DigitalTwin
{
    public class PendingFeatures
    {
        public List<PendingFeature> features { get; set; }
    }
}
