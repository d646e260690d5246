/*
 * Named counter holding a list of unsigned values; both start null.
 */
namespace Valtabex.Core.Model {

    using System.Collections.Generic;

    public class Counter {


        public string name { get; set; }

        public List<uint> values { get; set; } 


    }
}
