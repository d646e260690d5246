using Valtabex.Core.Enums;

namespace Valtabex.Core.Extensions
{
    public static class LiftType5Extensions
    {
        public static string GetLabel(this LiftType5 liftType5)
        {
            return ((int)liftType5).ToString();
        }
    }
}
