/*
 * Reads a LiftType3 code as decimal digits: the hundreds and above give the strap count, the tens
 * give the motor count and the units give the drive motor count.
 */
using Valtabex.Core.Enums;

namespace Valtabex.Core.Extensions
{
    public static class LiftType3Extensions
    {
        public static int NumberOfStraps(this LiftType3 liftType3)
        {
            return (int) liftType3 / 100;
        }

        public static int NumberOfMotors(this LiftType3 liftType3)
        {
            return ((int)liftType3 % 100) / 10;
        }

        public static int NumberOfMotorsPerStrap(this LiftType3 liftType3)
        {
            if (NumberOfStraps(liftType3) > 0)
            {
                // Uses integer division, guarded against zero straps. Code 232 gives 3 motors / 2
                // straps = 1, and code 32, with no straps, returns 0 instead of dividing by zero.
                return NumberOfMotors(liftType3) / NumberOfStraps(liftType3);
            }

            return 0;
        }

        public static bool HasDriveMotor(this LiftType3 liftType3)
        {
            var driveMotors = NumberOfDriveMotors(liftType3);
            // Only units digits 1 to 4 count, so 0 and 5 to 9 report no drive motor.
            return driveMotors == 1 || driveMotors == 2 || driveMotors == 3 || driveMotors == 4;
        }

        public static string GetLabel(this LiftType3 liftType3)
        {
            // D3 pads to three digits, so code 21 becomes "021".
            return ((int)liftType3).ToString("D3");
        }

        private static int NumberOfDriveMotors(this LiftType3 liftType3)
        {
            return (int) liftType3 % 10;
        }
    }
}
