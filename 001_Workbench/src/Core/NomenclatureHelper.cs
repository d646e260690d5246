/*
 * Converts a base-36 lift nomenclature into a five-digit lift-type parameter and rebuilds the
 * nomenclature from two such parameters. Forward, the sixth bit from the right cannot fit in five
 * digits, so it is recorded as a '2' in the kept digits. Backward, that '2' is moved into the
 * lowest digit of the second parameter before the ten digits are converted back to base 36.
 */
using System;
using System.Text;
using Valtabex.SettingsManager;

namespace Workbench.Core
{
    public static class NomenclatureHelper
    {
        public static string NomenclatureToLiftTypeParam(string nomenclature)
        {
            if (nomenclature == null)
            {
                return "00000";
            }

            string LiftType = nomenclature;

            // Only codes of up to three characters are converted; longer ones are only left-padded
            // below.
            if (nomenclature.Length <= 3)
            {
                string binary = BaseConverter.ToBase(nomenclature, 36, 2);

                if (binary.Length >= 6)
                {
                    StringBuilder fixedBinary = new StringBuilder(binary);

                    // For "z", binary "100011" has '1' six places from the right, giving "102011";
                    // the last five digits "02011" trim to "2011" and are then padded to "02011".
                    if (fixedBinary[fixedBinary.Length - 6] == '1')
                    {
                        fixedBinary[fixedBinary.Length - 4] = '2';
                    }

                    if (fixedBinary.Length >= 5)
                    {
                        LiftType = fixedBinary.ToString().Substring(fixedBinary.Length - 5).TrimStart('0');
                    }
                }
                else
                {
                    LiftType = binary;
                }
            }


            if (string.IsNullOrEmpty(LiftType))
            {
                LiftType = "0";
            }

            LiftType = LiftType.PadLeft(5, '0');

            return LiftType;
        }

        public static string LiftTypeParamToNomenclature(string liftType4, string liftType5)
        {
            StringBuilder liftType4Binary = new StringBuilder(liftType4.PadLeft(5, '0'));
            StringBuilder liftType5Binary = new StringBuilder(liftType5.PadLeft(5, '0'));

            if (liftType5Binary[4] == '1')
            {
                liftType5Binary[4] = '0';
                liftType5Binary[1] = '1';
            }

            // Continuing the example, "02011" becomes "00011" and liftType5 "0" becomes "00001",
            // so "0000100011" converts back to "z".
            if (liftType4Binary[1] == '2')
            {
                liftType4Binary[1] = '0';
                liftType5Binary[4] = '1';
            }

            return BaseConverter.ToBase(liftType5Binary + liftType4Binary.ToString(), 2, 36).ToLower();

        }
    }
}
