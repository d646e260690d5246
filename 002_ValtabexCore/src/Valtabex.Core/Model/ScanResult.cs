/*
 * Wraps a list of ApInfo; copies of the struct share that one list.
 */
using System.Collections.Generic;

namespace Valtabex.Core.Model
{
    public struct ScanResult
    {
        public List<ApInfo> ApList;

        public ScanResult(List<ApInfo> apList)
        {
            ApList = apList;
        }
    }
}
