/*
 * Validates the first DNS server field as a dotted IPv4 address in three stages: non-blank, 7 to
 * 15 characters, then parseable with exactly four dot-separated parts. Every outcome sets
 * DnsAddressOneIsValid on the shared WifiConfigurationValidationModel.Validations. It then sends a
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
    public class DnsAddressOneRule : ValidationRule
    {
        private const int
            Min = 7,
            Max = 15;

        public DnsAddressOneRule()
            : base()
        {
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // The cast requires a string or null; a value of any other type throws.
            string dnsAddress = (string)value;

            if (string.IsNullOrEmpty(dnsAddress) || string.IsNullOrWhiteSpace(dnsAddress))
            {
                WifiConfigurationValidationModel.Validations.DnsAddressOneIsValid = false;

                var eventArg = new WifiConfigrationValidationEventArgs();
                WBMainWindowController.Instance.EventAggregator.SendMessage(eventArg);

                return new ValidationResult(false, ValidationRuleErrorMessage.DnsAddressOneEmptyMessage.ToLocalString());
            }

            if (dnsAddress.Length < Min || dnsAddress.Length > Max)
            {
                WifiConfigurationValidationModel.Validations.DnsAddressOneIsValid = false;

                var eventArg = new WifiConfigrationValidationEventArgs();
                WBMainWindowController.Instance.EventAggregator.SendMessage(eventArg);

                return new ValidationResult(false, string.Format(ValidationRuleErrorMessage.DnsAddressOneRequiredLengthMessage.ToLocalString(), Min, Max));
            }

            //new: Method to validate the ip address
            if (!IPAddress.TryParse(dnsAddress, out _) || dnsAddress.Split('.').Length != 4)
            {
                WifiConfigurationValidationModel.Validations.DnsAddressOneIsValid = false;

                var eventArg = new WifiConfigrationValidationEventArgs();
                WBMainWindowController.Instance.EventAggregator.SendMessage(eventArg);

                return new ValidationResult(false, ValidationRuleErrorMessage.DnsAddressOneInvalidMessage.ToLocalString());
            }

            WifiConfigurationValidationModel.Validations.DnsAddressOneIsValid = true;

            var eventArgs = new WifiConfigrationValidationEventArgs();
            WBMainWindowController.Instance.EventAggregator.SendMessage(eventArgs);

            return ValidationResult.ValidResult;
        }
    }
}
