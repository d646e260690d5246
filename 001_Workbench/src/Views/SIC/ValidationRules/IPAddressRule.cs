/*
 * Validates the IP address field as a dotted IPv4 address in three stages: non-blank, 7 to 15
 * characters, then parseable with exactly four dot-separated parts. Every outcome sets
 * IpAddressIsValid on the shared WifiConfigurationValidationModel.Validations. It then sends a
 * WifiConfigrationValidationEventArgs through the main window controller's event aggregator so
 * that listeners see the updated flag.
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
    public class IPAddressRule : ValidationRule
    {
        private const int
            Min = 7,
            Max = 15;

        public IPAddressRule()
            : base()
        {
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // The cast requires a string or null; a value of any other type throws.
            string ipAddress = (string)value;

            if (string.IsNullOrEmpty(ipAddress) || string.IsNullOrWhiteSpace(ipAddress))
            {
                WifiConfigurationValidationModel.Validations.IpAddressIsValid = false;

                var eventArg = new WifiConfigrationValidationEventArgs();
                WBMainWindowController.Instance.EventAggregator.SendMessage(eventArg);

                return new ValidationResult(false, ValidationRuleErrorMessage.IpAddressEmptyMessage.ToLocalString());
            }

            if (ipAddress.Length < Min || ipAddress.Length > Max)
            {
                WifiConfigurationValidationModel.Validations.IpAddressIsValid = false;

                var eventArg = new WifiConfigrationValidationEventArgs();
                WBMainWindowController.Instance.EventAggregator.SendMessage(eventArg);

                return new ValidationResult(false, string.Format(ValidationRuleErrorMessage.IpAddressRequiredLengthMessage.ToLocalString(), Min, Max));
            }

            //new: Method to validate the ip address
            if(!IPAddress.TryParse(ipAddress, out _) || ipAddress.Split('.').Length != 4)
            {
                WifiConfigurationValidationModel.Validations.IpAddressIsValid = false;

                var eventArg = new WifiConfigrationValidationEventArgs();
                WBMainWindowController.Instance.EventAggregator.SendMessage(eventArg);

                return new ValidationResult(false, ValidationRuleErrorMessage.IpAddressInvalidMessage.ToLocalString());
            }

            WifiConfigurationValidationModel.Validations.IpAddressIsValid = true;

            var eventArgs = new WifiConfigrationValidationEventArgs();
            WBMainWindowController.Instance.EventAggregator.SendMessage(eventArgs);

            return ValidationResult.ValidResult;
        }
    }
}
