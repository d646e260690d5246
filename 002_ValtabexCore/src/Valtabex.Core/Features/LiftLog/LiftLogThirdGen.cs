/*
 * Implements the lift-log feature for third-generation products with two operations, reading all
 * logs and clearing them. Both are forwarded to the first communication module of Product rather
 * than to a Motorsafety module.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Valtabex.Message.Enums;
using Valtabex.Core.Enums;
using Valtabex.Core.ModuleHandler.ThirdGen.Clm;
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Model;

namespace Valtabex.Core.Features.LiftLog
{
    internal class LiftLogThirdGen : ILiftLogThirdGen
    {
        public Product Product { get; set; }
        public void ClearAllCLMLogs() => Product.GetCommModules().First().ClearAllCLMLogs();

        public IReadOnlyList<ClmLogEntryThirdGen> GetAllCLMLogs(LogStatusEventHandler eventHandler = null, CancellationToken token = default)
        => Product.GetCommModules().First().GetAllCLMLogs(eventHandler, token);
    }
}
