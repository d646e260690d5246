/*
 * Wraps a list of ActiveFeature entries under one features property.
 */
using System.Collections.Generic;

namespace Valtabex.SettingsManager.Model.DigitalTwin
{
    public class ActiveFeatures
    {
        public List<ActiveFeature> features { get; set; }
    }
}
