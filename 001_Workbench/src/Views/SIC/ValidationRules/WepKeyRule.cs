/*
 * Validates a WEP key bound as a list of bytes by reading the bytes as ASCII text, which must be
 * non-blank and exactly 5 or 13 characters long. GetBoundValue first unwraps a BindingExpression
 * to the value of the bound source property. Each outcome sets WepKeyIsValid on the shared
 * WifiConfigurationValidationModel.Validations. It then sends a
 * WifiConfigrationValidationEventArgs through the main window controller's event aggregator.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Controls;
using System.Windows.Data;
using Workbench.Controllers;
using Workbench.Enums;
using Workbench.Events;
using Workbench.Extensions;
using Workbench.Model;

namespace Workbench.Views.SIC.ValidationRules
{
    public class WepKeyRule : ValidationRule
    {
        /// <summary>
        /// These are the only two lengths accepted, not a range between them.
        /// </summary>
        private const int
            Min = 5,
            Max = 13;

        public WepKeyRule()
            : base()
        {
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // The bound value is expected to be a List<byte>. ASCII decoding yields one character
            // per byte, so the character count below equals the byte count.
            byte[] byteArray = (GetBoundValue(value) as List<byte>).ToArray();
            string wepKey = System.Text.Encoding.ASCII.GetString(byteArray);

            // Bytes that decode only to whitespace, such as five 0x20 bytes, count as blank and
            // fail here instead of at the length check.
            if (string.IsNullOrEmpty(wepKey) || string.IsNullOrWhiteSpace(wepKey))
            {
                WifiConfigurationValidationModel.Validations.WepKeyIsValid = false;

                var eventArg = new WifiConfigrationValidationEventArgs();
                WBMainWindowController.Instance.EventAggregator.SendMessage(eventArg);

                return new ValidationResult(false, ValidationRuleErrorMessage.WifiKeyEmptyMessage.ToLocalString());
            }

            // Lengths 5 and 13 pass. A length of 8 fails even though it lies between them.
            if (wepKey.Count() != Min && wepKey.Count() != Max)
            {
                WifiConfigurationValidationModel.Validations.WepKeyIsValid = false;

                var eventArg = new WifiConfigrationValidationEventArgs();
                WBMainWindowController.Instance.EventAggregator.SendMessage(eventArg);

                return new ValidationResult(false, ValidationRuleErrorMessage.WifiKeyRequiredLengthMessage.ToLocalString());
            }

            WifiConfigurationValidationModel.Validations.WepKeyIsValid = true;

            var eventArgs = new WifiConfigrationValidationEventArgs();
            WBMainWindowController.Instance.EventAggregator.SendMessage(eventArgs);

            return ValidationResult.ValidResult;
        }

        /// <summary>
        /// Reads ResolvedSourcePropertyName and ResolvedSource from the BindingExpression by
        /// reflection and then fetches the named property from that source object. A value that is
        /// not a BindingExpression is returned as it is.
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
