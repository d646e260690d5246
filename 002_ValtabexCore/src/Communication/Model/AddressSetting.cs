/*
 * Pairs an integer address with a map of named, loosely typed setting values.
 */
using System.Collections.Generic;

namespace Valtabex.Core.Model
{
    public class AddressSetting
    {
        public int address { get; set; }
        public Dictionary<string, object> setting { get; set; }

    }
}
