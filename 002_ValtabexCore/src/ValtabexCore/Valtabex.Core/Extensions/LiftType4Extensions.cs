/*
 * Treats a LiftType4 as a five-digit decimal code with one feature per place: ten-thousands for
 * WiFi, thousands for the scale (1 plain, 2 class 3), hundreds for CLM, tens for service and units
 * for IR. The readers isolate a digit with division and modulo. Each Enable or Disable method
 * rewrites one digit through SetDigit and returns the new enum value.
 */
using Valtabex.Core.Enums;

namespace Valtabex.Core.Extensions.LiftTypes
{
    public static class LiftType4Extensions
    {
        public static bool HasWifi(this LiftType4 liftType4)
        {
            // The whole quotient must equal 1, so a code of 20000 or more reads as having no WiFi.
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

        public static bool HasCLM(this LiftType4 liftType4)
        {
            return ((int)liftType4 % 1000) / 100 == 1;
        }

        public static bool HasService(this LiftType4 liftType4)
        {
            return ((int)liftType4 % 100) / 10 == 1;
        }

        public static bool HasCommunicationModule(this LiftType4 liftType4)
        {
            // Any of scale, CLM, service or WiFi counts as a communication module, but IR alone
            // does not.
            return liftType4.HasAnyScale() || liftType4.HasCLM() || liftType4.HasService() || liftType4.HasWifi();
        }

        public static bool HasIR(this LiftType4 liftType4)
        {
            return (int)liftType4 % 10 == 1;
        }

        public static LiftType4 EnableWiFi(this LiftType4 liftType4) => liftType4.SetDigit(10000, 1);

        public static LiftType4 DisableWiFi(this LiftType4 liftType4) => liftType4.SetDigit(10000, 0);

        public static LiftType4 EnableScale(this LiftType4 liftType4) => liftType4.SetDigit(1000, 1);

        public static LiftType4 DisableScale(this LiftType4 liftType4) => liftType4.SetDigit(1000, 0);

        /// <summary>
        /// Plain scale and class 3 scale share the thousands digit, so enabling one replaces the
        /// other.
        /// </summary>
        public static LiftType4 EnableScaleClass3(this LiftType4 liftType4) => liftType4.SetDigit(1000, 2);

        /// <summary>
        /// Zeroes the whole thousands digit, so it clears a plain scale as well; DisableScale
        /// likewise clears a class 3 scale.
        /// </summary>
        public static LiftType4 DisableScaleClass3(this LiftType4 liftType4) => liftType4.SetDigit(1000, 0);

        public static LiftType4 EnableCLM(this LiftType4 liftType4) => liftType4.SetDigit(100, 1);

        public static LiftType4 DisableCLM(this LiftType4 liftType4) => liftType4.SetDigit(100, 0);

        public static LiftType4 EnableService(this LiftType4 liftType4) => liftType4.SetDigit(10, 1);

        public static LiftType4 DisableService(this LiftType4 liftType4) => liftType4.SetDigit(10, 0);

        public static LiftType4 EnableIR(this LiftType4 liftType4) => liftType4.SetDigit(1, 1);

        public static LiftType4 DisableIR(this LiftType4 liftType4) => liftType4.SetDigit(1, 0);

        /// <summary>Sets the decimal digit at the given place (10000, 1000, 100, 10 or 1) of the code.</summary>
        private static LiftType4 SetDigit(this LiftType4 liftType4, int place, int digit)
        {
            var code = (int)liftType4;
            // Subtracts the current digit at that place and adds the new one. For example, code
            // 11011 with place 100 and digit 1 gives 11011 - 0 + 100 = 11111.
            return (LiftType4)(code - (code / place % 10 * place) + digit * place);
        }

        public static string GetLabel(this LiftType4 liftType4)
        {
            // D5 keeps leading zeros, so 1011 is labelled "01011".
            return ((int)liftType4).ToString("D5");
        }
    }
}
