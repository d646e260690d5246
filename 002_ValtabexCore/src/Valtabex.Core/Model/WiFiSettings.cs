/*
 * Holds optional WiFi feature switches for enabling, test mode, location data and data sending,
 * plus an expiration date; any value left out of the constructor stays null.
 */
using System;

namespace Valtabex.Core.Model
{
    public struct WiFiSettings
    {
        public bool? Enabled;
        public bool? TestEnabled;
        public bool? LocationDataEnabled;
        public bool? SendDataEnabled;
        public DateTime? ExpirationDate;

        public WiFiSettings(bool? enabled = null, bool? testEnabled = null, bool? locationDataEnabled= null, bool? sendDataEnabled = null, DateTime? expirationDate=null)
        {
            Enabled = enabled;
            TestEnabled = testEnabled;
            LocationDataEnabled = locationDataEnabled;
            SendDataEnabled = sendDataEnabled;
            ExpirationDate = expirationDate;
        }

    }
}
