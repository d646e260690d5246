/*
 * Checks an order number field and returns a localized message on failure. Blank input is rejected
 * first, then input that is not exactly 10 characters long, then text that does not parse as a
 * long.
 */
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using Workbench.Enums;
using Workbench.Extensions;

namespace Workbench.Views.PTA.ValidationRules
{
    public class OrderNumberValidationRule : ValidationRule
    {
        public OrderNumberValidationRule() { }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string input = value as string;

            if (string.IsNullOrEmpty(input) || string.IsNullOrWhiteSpace(input))
            {
                return new ValidationResult(false, $"{ValidationRuleErrorMessage.OrderNumberEmptyMessage.ToLocalString()}");
            }

            long orderNumber;
            // Count() counts characters, so "0012345678" passes both this length test and the
            // parse below.
            if (input.Count() > 10 ||
                input.Count() < 10)
            {
                return new ValidationResult(false, $"{ValidationRuleErrorMessage.OrderNumberRequiredLengthMessage.ToLocalString()}");
            }

            if (!long.TryParse(input, out orderNumber))
            {
                return new ValidationResult(false, $"{ValidationRuleErrorMessage.OrderNumberInvalidMessage.ToLocalString()}");
            }

            return ValidationResult.ValidResult;
        }
    }
}
