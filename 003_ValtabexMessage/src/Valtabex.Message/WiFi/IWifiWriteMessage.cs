/*
 * Internal interface marked Obsolete, whose WriteMessage yields a sequence of Hoist messages
 * rather than a single one.
 */
using System;
using System.Collections.Generic;

namespace Valtabex.Message.WiFi
{
    [Obsolete("This interface is deprecated. Use Valtabex Core for accessing WiFi configuration.")]
    internal interface IWifiWriteMessage
    {
        IEnumerable<Hoist.Message> WriteMessage();
    }
}
