/*
 * Builds a SystemId from five lift-type parts and a turbo boost value in two steps.
 * ThirdGenLiftTypeParser first combines them into one lift type, which ProductHandler then maps.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.ModuleHandler.ThirdGen.Identification;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Extensions
{
    public static class SystemIdExtensions
    {
        public static SystemId GetSystemId(LiftType1 liftType1, LiftType2 liftType2, LiftType3 liftType3, LiftType4 liftType4, LiftType5 liftType5, ushort turboBoost)
        {
            var liftType = ThirdGenLiftTypeParser.Parse(liftType1, liftType2, liftType3, liftType4, liftType5, turboBoost);
            return ProductHandler.GetSystemId(liftType);
        }
    }
}
