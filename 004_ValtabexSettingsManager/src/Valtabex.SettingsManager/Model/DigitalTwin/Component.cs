/*
 * A component named by item number and description, holding its mounted Item records.
 */
using System.Collections.Generic;

namespace Valtabex.SettingsManager.Model.DigitalTwin
{
    public class Component
    {
        public string itemnumber { get; set; }
        public string description { get; set; }
        public List<Item> items { get; set; }
    }
}
