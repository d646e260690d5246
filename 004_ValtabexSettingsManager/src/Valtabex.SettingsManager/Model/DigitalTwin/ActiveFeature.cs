/*
 * Data holder for one activated feature: its type and id, who activated it, and its activation and
 * expiration times.
 */
using System;

namespace Valtabex.SettingsManager.Model.DigitalTwin
{
    public class ActiveFeature
    {
        public string featureType { get; set; }
        public string featureId { get; set; }
        public DateTime activationDate { get; set; }
        public string activatedBy { get; set; }
        public DateTime expirationDate { get; set; }
    }
}
