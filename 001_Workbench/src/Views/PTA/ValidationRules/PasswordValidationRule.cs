/*
 * Accepts a password only if it is not blank and parses as an int, so "1234" passes while "12a4"
 * fails.
 */
using System.Globalization;
using System.Windows.Controls;

namespace Workbench.Views.PTA.ValidationRules
{
    public class PasswordValidationRule : ValidationRule
    {
        public PasswordValidationRule() { }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string input = (string)value;

            if (string.IsNullOrEmpty(input) || string.IsNullOrWhiteSpace(input))
            {
                return new ValidationResult(false, $"Password cannot be empty");
            }

            int i;
            // A digits-only value beyond the int range, such as "99999999999", also fails here and
            // gets the letters message.
            if(!int.TryParse(input, out i))
            {
                return new ValidationResult(false, $"Password cannot contain letters");
            }

            return ValidationResult.ValidResult;
        }
    }
}
