/*
 * Pairs one Setting with a list of Hoist entries.
 */
using System.Collections.Generic;
using Valtabex.Core.Model;

namespace Valtabex.SettingsManager.Model
{
    public class MpcProducts
    {
        public Setting setting { get; set; }
        public List<Hoist> hoists { get; set; }
    }
}
