/*
 * Plain data shapes: one maps the JSON fields sic, expireDate and disabled onto properties through
 * Newtonsoft.Json attributes, and the other holds a user's name, license and expiry date.
 */
using Newtonsoft.Json;
using System;

namespace Workbench.Controllers
{
    public class SicAPIuser
    {
        [JsonProperty("sic")]
        public string License { get; set; }

        [JsonProperty("expireDate")]
        public DateTime ExpireDate { get; set; }
        
        [JsonProperty("disabled")]
        public bool Disabled { get; set; }
    }

    public class UserAuthenticationData
    {
        public string Name { get; set; }
        public string License { get; set; }
        public DateTime ExpiryDate { get; set; }
    }
}
