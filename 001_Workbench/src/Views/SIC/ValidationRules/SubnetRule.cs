/*
 * Validates the subnet field as a dotted IPv4 value in three stages: non-blank, 7 to 15
 * characters, then parseable with exactly four dot-separated parts. Every outcome sets
 * SubnetIsValid on the shared WifiConfigurationValidationModel.Validations. It then sends a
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
    public class SubnetRule : ValidationRule
    {
        private const int
            Min = 7,
            Max = 15;

        public SubnetRule()
            : base()
        {
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // A null value passes the cast and then fails the blank check; a non-string value
            // makes the cast throw.
            string subnet = (string)value;

            if (string.IsNullOrEmpty(subnet) || string.IsNullOrWhiteSpace(subnet))
            {
                WifiConfigurationValidationModel.Validations.SubnetIsValid = false;

                var eventArg = new WifiConfigrationValidationEventArgs();
                WBMainWindowController.Instance.EventAggregator.SendMessage(eventArg);

                return new ValidationResult(false, ValidationRuleErrorMessage.SubnetEmptyMessage.ToLocalString());
            }

            if (subnet.Length < Min || subnet.Length > Max)
            {
                WifiConfigurationValidationModel.Validations.SubnetIsValid = false;

                var eventArg = new WifiConfigrationValidationEventArgs();
                WBMainWindowController.Instance.EventAggregator.SendMessage(eventArg);

                return new ValidationResult(false, string.Format(ValidationRuleErrorMessage.SubnetRequiredLengthMessage.ToLocalString(), Min, Max));
            }

            //new: Method to validate the ip address
            if (!IPAddress.TryParse(subnet, out _) || subnet.Split('.').Length != 4)
            {
                WifiConfigurationValidationModel.Validations.SubnetIsValid = false;

                var eventArg = new WifiConfigrationValidationEventArgs();
                WBMainWindowController.Instance.EventAggregator.SendMessage(eventArg);

                return new ValidationResult(false, ValidationRuleErrorMessage.SubnetInvalidMessage.ToLocalString());
            }

            WifiConfigurationValidationModel.Validations.SubnetIsValid = true;

            var eventArgs = new WifiConfigrationValidationEventArgs();
            WBMainWindowController.Instance.EventAggregator.SendMessage(eventArgs);

            return ValidationResult.ValidResult;
        }
    }
}
