using Valtabex.Core.Enums;

namespace Valtabex.Core.Extensions
{
    public static class LiftType4Extensions
    {
        public static bool HasWifi(this LiftType4 liftType4)
        {
            return (int)liftType4 / 10000 == 1;
        }

        public static bool HasScaleClass3(this LiftType4 liftType4)
        {
            return  ((int)liftType4 % 10000) / 1000 == 2;
        }

        public static bool HasScale(this LiftType4 liftType4)
        {
            return ((int)liftType4 % 10000) / 1000 == 1;
        }

        public static bool HasAnyScale(this LiftType4 liftType4)
        {
            return liftType4.HasScale() || liftType4.HasScaleClass3();
        }

        public static bool HasClm(this LiftType4 liftType4)
        {
            return ((int)liftType4 % 1000) / 100 == 1;
        }

        public static bool HasService(this LiftType4 liftType4)
        {
            return ((int)liftType4 % 100) / 10 == 1;
        }

        public static bool HasCommunicationModule(this LiftType4 liftType4)
        {
            return liftType4.HasAnyScale() || liftType4.HasClm() || liftType4.HasService() || liftType4.HasWifi();
        }

        public static string GetLabel(this LiftType4 liftType4)
        {
            return ((int)liftType4).ToString("D5");
        }
    }
}
