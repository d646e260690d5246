/*
 * Validates a WPA key from a bound field, which must be non-blank and 8 to 63 characters long.
 * Validate first passes the value through GetBoundValue, because the binding may supply a
 * BindingExpression instead of the text. Each outcome sets WpaKeyIsValid on the shared
 * WifiConfigurationValidationModel.Validations. It then sends a
 * WifiConfigrationValidationEventArgs through the main window controller's event aggregator so
 * that listeners can re-read the flags.
 */
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Data;
using Workbench.Controllers;
using Workbench.Enums;
using Workbench.Events;
using Workbench.Extensions;
using Workbench.Model;

namespace Workbench.Views.SIC.ValidationRules
{
    public class WpaKeyRule : ValidationRule
    {
        /// <summary>
        /// The bounds are inclusive: keys of 8 and 63 characters pass, while keys of 7 and 64 fail.
        /// </summary>
        private const int Min = 8, Max = 63;

        public WpaKeyRule()
            : base()
        {
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // The as-cast turns a non-string bound value into null, which then fails the blank
            // check.
            var bindingValue = GetBoundValue(value) as string;

            if (string.IsNullOrEmpty(bindingValue) || string.IsNullOrWhiteSpace(bindingValue))
            {
                WifiConfigurationValidationModel.Validations.WpaKeyIsValid = false;

                var eventArg = new WifiConfigrationValidationEventArgs();
                WBMainWindowController.Instance.EventAggregator.SendMessage(eventArg);

                // This empty-key message is the same one the WEP key rule uses.
                return new ValidationResult(false, ValidationRuleErrorMessage.WifiKeyEmptyMessage.ToLocalString());
            }

            // Count() here counts the characters of the string, so it gives the same number as
            // Length.
            if (bindingValue.Count() < Min || bindingValue.Count() > Max)
            {
                WifiConfigurationValidationModel.Validations.WpaKeyIsValid = false;

                var eventArg = new WifiConfigrationValidationEventArgs();
                WBMainWindowController.Instance.EventAggregator.SendMessage(eventArg);

                return new ValidationResult(false, ValidationRuleErrorMessage.WifiKeyRequiredLengthMessage.ToLocalString());
            }

            WifiConfigurationValidationModel.Validations.WpaKeyIsValid = true;

            var eventArgs = new WifiConfigrationValidationEventArgs();
            WBMainWindowController.Instance.EventAggregator.SendMessage(eventArgs);

            return ValidationResult.ValidResult;
        }

        /// <summary>
        /// When WPF passes the BindingExpression at the UpdatedValue or CommittedValue step,
        /// reflection reads ResolvedSource and ResolvedSourcePropertyName and then reads that
        /// property from the source. Any other value is returned as it is.
        /// </summary>
        private object GetBoundValue(object value)
        {
            if (value is BindingExpression)
            {
                var bindingExpression = (BindingExpression)value;
                string resolvedSourcePropertyName = bindingExpression.GetType().GetProperty("ResolvedSourcePropertyName", BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public).GetValue(bindingExpression, null).ToString();
                var resolvedSource = bindingExpression.GetType().GetProperty("ResolvedSource", BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public).GetValue(bindingExpression, null);
                return resolvedSource.GetType().GetProperty(resolvedSourcePropertyName).GetValue(resolvedSource, null);
            }

            return value;
        }
    }
}
