/*
 * Mutable hoist description: product number and type, plus address settings and counter lists,
 * which start null.
 */
namespace Valtabex.Core.Model {

    using System.Collections.Generic;
    using Valtabex.Message.Enums;

    public class Hoist {

        public uint productNumber { get; set; }

        public ProductType productType { get; set; }

        public List<AddressSetting> settings { get; set; }

        public List<Counter> counters { get; set; }
    }
}
