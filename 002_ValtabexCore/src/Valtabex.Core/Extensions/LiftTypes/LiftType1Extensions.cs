/*
 * Returns true only for the LiftType1 members GL5 and GLS5, and false for every other value.
 */
using Valtabex.Core.Enums;

namespace Valtabex.Core.Extensions.LiftTypes
{
    public static class LiftType1Extensions
    {
        public static bool IsFloorLifter(this LiftType1 liftType1)
        {
            return liftType1 == LiftType1.GL5
                || liftType1 == LiftType1.GLS5;
        }
    }
}
