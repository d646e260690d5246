/*
 * License entry for one feature: its id, who activated it, and its expiration time.
 */
using System;

namespace Valtabex.SettingsManager.Model.DigitalTwin
{
    public class FeatureLicense
    {
        public string featureId { get; set; }
        public string activatedBy { get; set; }
        public DateTime expirationDate { get; set; }
    }
}
