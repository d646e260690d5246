/*
 * Validates the gateway field as a dotted IPv4 address in three stages: non-blank, 7 to 15
 * characters, then parseable with exactly four dot-separated parts. Every outcome sets
 * GatewayIsValid on the shared WifiConfigurationValidationModel.Validations. It then sends a
 * WifiConfigrationValidationEventArgs through the main window controller's event aggregator so
 * that listeners see the new flag.
 */
using System.Globalization;
using System.Net;
using System.Windows.Controls;
using Workbench.Controllers;
using Workbench.Enums;
using Workbench.Events;
using Workbench.Extensions;
using Workbench.Model;

namespace Workbench.Views.SIC.ValidationRules
{
    public class GatewayRule : ValidationRule
    {
        private const int
            Min = 7,
            Max = 15;

        public GatewayRule()
            : base()
        {
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // A null value passes the cast and then fails the blank check; a non-string value
            // makes the cast throw.
            string gateway = (string)value;

            if (string.IsNullOrEmpty(gateway) || string.IsNullOrWhiteSpace(gateway))
            {
                WifiConfigurationValidationModel.Validations.GatewayIsValid = false;

                var eventArg = new WifiConfigrationValidationEventArgs();
                WBMainWindowController.Instance.EventAggregator.SendMessage(eventArg);

                return new ValidationResult(false, ValidationRuleErrorMessage.GatewayEmptyMessage.ToLocalString());
            }

            if (gateway.Length < Min || gateway.Length > Max)
            {
                WifiConfigurationValidationModel.Validations.GatewayIsValid = false;

                var eventArg = new WifiConfigrationValidationEventArgs();
                WBMainWindowController.Instance.EventAggregator.SendMessage(eventArg);

                return new ValidationResult(false, string.Format(ValidationRuleErrorMessage.GatewayRequiredLengthMessage.ToLocalString(), Min, Max));
            }

            //new: Method to validate the ip address
            if (!IPAddress.TryParse(gateway, out _) || gateway.Split('.').Length != 4)
            {
                WifiConfigurationValidationModel.Validations.GatewayIsValid = false;

                var eventArg = new WifiConfigrationValidationEventArgs();
                WBMainWindowController.Instance.EventAggregator.SendMessage(eventArg);

                return new ValidationResult(false, ValidationRuleErrorMessage.GatewayInvalidMessage.ToLocalString());
            }

            WifiConfigurationValidationModel.Validations.GatewayIsValid = true;

            var eventArgs = new WifiConfigrationValidationEventArgs();
            WBMainWindowController.Instance.EventAggregator.SendMessage(eventArgs);

            return ValidationResult.ValidResult;
        }
    }
}
