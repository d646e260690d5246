/*
 * Obsolete, empty abstract base that response message types can derive from.
 */
using System;

namespace Valtabex.Message.WifiModule
{
    [Obsolete("This class is deprecated. The feature is no longer supported.")]
    public abstract class WifiModuleResponseMessage
    {
    }
}
