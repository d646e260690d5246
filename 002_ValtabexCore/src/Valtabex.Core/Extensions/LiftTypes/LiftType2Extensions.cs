/*
 * Labels a LiftType2 by its underlying integer in decimal, without the zero padding used for
 * LiftType3.
 */
using Valtabex.Core.Enums;

namespace Valtabex.Core.Extensions.LiftTypes
{
    public static class LiftType2Extensions
    {
        public static string GetLabel(this LiftType2 liftType2)
        {
            return ((int)liftType2).ToString();
        }
    }
}
