/*
 * Validates a hoist serial typed into a bound field: it must be exactly 24 digits long, start with
 * "005" and hold a valid date in characters 11 to 18, read as year, month and day.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;

namespace Workbench.Views.PTA.ValidationRules
{
    public class HoistSerialValidationRule : ValidationRule
    {
        const int requiredLength = 24;

        public HoistSerialValidationRule() { }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string input = value as string;

            if (input.Length == 0)
            {
                return new ValidationResult(false, $"Hoist serial cannot be empty");
            }

            if (input.Length > requiredLength || input.Length < requiredLength)
            {
                return new ValidationResult(false, $"Hoist serial must contain { requiredLength} characters");
            }

            if(input.Substring(0,3) != "005")
            {
                return new ValidationResult(false, $"Invalid hoist serial");
            }

            // Each character is parsed on its own, so any non-digit fails here, not only a letter.
            foreach (char c in input.ToArray())
            {
                int i;
                if (!int.TryParse(c.ToString(), out i))
                {
                    return new ValidationResult(false, $"Hoist serial cannot contain letters");
                }
            }

            // The date is rebuilt as yyyy-MM-dd from positions 11–14, 15–16 and 17–18, so a serial
            // whose month digits are 13 is rejected.
            if(!DateTime.TryParse($"{input.Substring(11,4)}-{input.Substring(15, 2)}-{input.Substring(17, 2)}", out _))
            {
                return new ValidationResult(false, $"Invalid hoist serial");
            }

            return ValidationResult.ValidResult;
        }
    }
}
