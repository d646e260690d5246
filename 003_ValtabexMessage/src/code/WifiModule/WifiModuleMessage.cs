/*
 * Obsolete abstract base; each subclass must build its whole message as a byte array.
 */
using System;

namespace Valtabex.Message.WifiModule
{
    [Obsolete("This class is deprecated. The feature is no longer supported.")]
    public abstract class WifiModuleMessage
    {
        internal abstract byte[] CreateMessage();
    }
}
