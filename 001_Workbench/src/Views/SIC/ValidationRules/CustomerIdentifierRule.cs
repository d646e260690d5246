/*
 * Checks a customer identifier from a bound WPF field, which must be non-blank, exactly six
 * characters long and made only of ASCII digits and uppercase letters. Validate first passes the
 * value through GetBoundValue, because the binding may hand over a BindingExpression instead of
 * the text. Each outcome sets CustomerIdentifierIsValid on the shared
 * WifiConfigurationValidationModel.Validations object. It then broadcasts a
 * WifiConfigrationValidationEventArgs through the main window controller's event aggregator so
 * that listeners can re-read the flags.
 */
using System;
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
    public class CustomerIdentifierRule : ValidationRule
    {
        /// <summary>
        /// RequiredLength is the exact number of characters accepted, so "AB12CD" has the right
        /// length.
        /// </summary>
        private const int
            RequiredLength = 6,
            MinCharNumber = 48,
            MaxCharNumber = 57,
            MinCharLetter = 65,
            MaxCharLetter = 90;

        public CustomerIdentifierRule()
            : base()
        {
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var bindingValue = GetBoundValue(value) as string;

            // Null, empty and whitespace-only text fail first, which means the later checks always
            // work on a non-null string.
            if (string.IsNullOrEmpty(bindingValue) || string.IsNullOrWhiteSpace(bindingValue))
            {
                // The flag is set before the message is sent, so any subscriber that reads
                // Validations sees the new result.
                WifiConfigurationValidationModel.Validations.CustomerIdentifierIsValid = false;

                var eventArg = new WifiConfigrationValidationEventArgs();
                WBMainWindowController.Instance.EventAggregator.SendMessage(eventArg);

                return new ValidationResult(false, ValidationRuleErrorMessage.CustomIdentifierEmptyMessage.ToLocalString());
            }

            // Any length other than six fails. "AB12C" (5) and "AB12CDE" (7) are rejected, while
            // "AB12CD" goes on to the character check.
            if (bindingValue.Count() > RequiredLength || bindingValue.Count() < RequiredLength)
            {
                WifiConfigurationValidationModel.Validations.CustomerIdentifierIsValid = false;

                var eventArg = new WifiConfigrationValidationEventArgs();
                WBMainWindowController.Instance.EventAggregator.SendMessage(eventArg);

                return new ValidationResult(false, ValidationRuleErrorMessage.CustomIdentifierRequiredLengthMessage.ToLocalString());
            }

            // Codes 48–57 are '0'–'9' and 65–90 are 'A'–'Z', so lowercase letters, spaces and
            // punctuation fail. "ab12cd" is rejected and "AB12CD" is valid.
            if (!bindingValue.All(c => (c >= 48 && c <= 57) || (c >= 65 && c <= 90)))
            {
                WifiConfigurationValidationModel.Validations.CustomerIdentifierIsValid = false;

                var eventArg = new WifiConfigrationValidationEventArgs();
                WBMainWindowController.Instance.EventAggregator.SendMessage(eventArg);

                return new ValidationResult(false, ValidationRuleErrorMessage.CustomIdentifierInvalidMessage.ToLocalString());
            }

            WifiConfigurationValidationModel.Validations.CustomerIdentifierIsValid = true;

            var eventArgs = new WifiConfigrationValidationEventArgs();
            WBMainWindowController.Instance.EventAggregator.SendMessage(eventArgs);

            return ValidationResult.ValidResult;
        }

        /// <summary>
        /// When WPF passes the BindingExpression instead of the value (the UpdatedValue and
        /// CommittedValue validation steps), reflection reads ResolvedSource and
        /// ResolvedSourcePropertyName and then reads that property from the source object. Any
        /// other value is returned as it is.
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
