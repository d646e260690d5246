/*
 * Reads a LiftType3 value as a decimal number whose digits are separate fields. The hundreds digit
 * and above give the strap count, the tens digit the motor count and the units digit the
 * drive-motor code. Every query here derives from those digits, so a member's numeric value must
 * keep this layout.
 */
using Valtabex.Core.Enums;

namespace Valtabex.Core.Extensions.LiftTypes
{
    public static class LiftType3Extensions
    {
        public static int NumberOfStraps(this LiftType3 liftType3)
        {
            // Integer division keeps everything from the hundreds digit up, so 241 gives 2.
            return (int)liftType3 / 100;
        }

        public static int NumberOfMotors(this LiftType3 liftType3)
        {
            return ((int)liftType3 % 100) / 10;
        }

        public static int NumberOfMotorsPerStrap(this LiftType3 liftType3)
        {
            // Zero straps returns 0 instead of dividing by zero. Division truncates, so 230 gives
            // 3 motors over 2 straps = 1.
            if (liftType3.NumberOfStraps() > 0)
                return liftType3.NumberOfMotors() / liftType3.NumberOfStraps();
            else
                return 0;
        }

        public static bool HasDriveMotor(this LiftType3 liftType3)
        {
            // True only when the units digit is 1 to 4; 0 and 5 to 9 give false.
            int numDriveMotors = liftType3.NumberOfDriveMotors();
            return numDriveMotors == 1 ||
                   numDriveMotors == 2 ||
                   numDriveMotors == 3 ||
                   numDriveMotors == 4;
        }

        public static bool HasHorizontalMotor(this LiftType3 liftType3)
        {
            int numDriveMotors = liftType3.NumberOfDriveMotors();
            return numDriveMotors == 1 ||
                   numDriveMotors == 2;
        }

        public static string GetLabel(this LiftType3 liftType3)
        {
            // Padding with zeroes to at least three digits.
            return ((int)liftType3).ToString("D3");
        }

        private static int NumberOfDriveMotors(this LiftType3 liftType3)
        {
            return (int)liftType3 % 10;
        }
    }
}
