/*
 * Rejects a blank SSID and accepts any other text. In every case it records the result in
 * SsidIsValid on the shared WifiConfigurationValidationModel.Validations. It then sends a
 * WifiConfigrationValidationEventArgs through the main window controller's event aggregator so
 * that listeners can react.
 */
using System.Globalization;
using System.Windows.Controls;
using Workbench.Controllers;
using Workbench.Enums;
using Workbench.Events;
using Workbench.Extensions;
using Workbench.Model;

namespace Workbench.Views.SIC.ValidationRules
{
    public class SSIDRule : ValidationRule
    {
        public SSIDRule()
            : base()
        {
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // The value must be a string or null. Null fails the blank check below, and any other
            // type makes the cast throw.
            string ssid = (string)value;

            if (string.IsNullOrEmpty(ssid) || string.IsNullOrWhiteSpace(ssid))
            {
                WifiConfigurationValidationModel.Validations.SsidIsValid = false;

                var eventArg = new WifiConfigrationValidationEventArgs();
                WBMainWindowController.Instance.EventAggregator.SendMessage(eventArg);

                return new ValidationResult(false, ValidationRuleErrorMessage.SsidEmptyMessage.ToLocalString());
            }

            WifiConfigurationValidationModel.Validations.SsidIsValid = true;

            var eventArgs = new WifiConfigrationValidationEventArgs();
            WBMainWindowController.Instance.EventAggregator.SendMessage(eventArgs);

            return ValidationResult.ValidResult;
        }
    }
}
