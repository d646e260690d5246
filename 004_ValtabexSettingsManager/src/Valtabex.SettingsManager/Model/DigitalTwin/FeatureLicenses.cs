/*
 * Wraps a list of FeatureLicense entries under one licenses property.
 */
using System.Collections.Generic;

namespace Valtabex.SettingsManager.Model.DigitalTwin
{
    public class FeatureLicenses
    {
        public List<FeatureLicense> licenses { get; set; }
    }
}
