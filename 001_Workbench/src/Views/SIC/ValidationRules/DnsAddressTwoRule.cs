/*
 * Validates the second DNS server field as a dotted IPv4 address: non-blank, 7 to 15 characters,
 * then parseable with exactly four dot-separated parts. Every outcome sets DnsAddressTwoIsValid on
 * the shared WifiConfigurationValidationModel.Validations. It then sends a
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
    public class DnsAddressTwoRule : ValidationRule
    {
        private const int
            Min = 7,
            Max = 15;

        public DnsAddressTwoRule()
            : base()
        {
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // A null value passes the cast and then fails the blank check; a non-string value
            // makes the cast throw.
            string dnsAddress = (string)value;

            if (string.IsNullOrEmpty(dnsAddress) || string.IsNullOrWhiteSpace(dnsAddress))
            {
                WifiConfigurationValidationModel.Validations.DnsAddressTwoIsValid = false;

                var eventArg = new WifiConfigrationValidationEventArgs();
                WBMainWindowController.Instance.EventAggregator.SendMessage(eventArg);

                return new ValidationResult(false, ValidationRuleErrorMessage.DnsAddressTwoEmptyMessage.ToLocalString());
            }

            if (dnsAddress.Length < Min || dnsAddress.Length > Max)
            {
                WifiConfigurationValidationModel.Validations.DnsAddressTwoIsValid = false;

                var eventArg = new WifiConfigrationValidationEventArgs();
                WBMainWindowController.Instance.EventAggregator.SendMessage(eventArg);

                return new ValidationResult(false, string.Format(ValidationRuleErrorMessage.DnsAddressTwoRequiredLengthMessage.ToLocalString(), Min, Max));
            }

            //new: Method to validate the ip address
            if (!IPAddress.TryParse(dnsAddress, out _) || dnsAddress.Split('.').Length != 4)
            {
                WifiConfigurationValidationModel.Validations.DnsAddressTwoIsValid = false;

                var eventArg = new WifiConfigrationValidationEventArgs();
                WBMainWindowController.Instance.EventAggregator.SendMessage(eventArg);

                return new ValidationResult(false, ValidationRuleErrorMessage.DnsAddressTwoInvalidMessage.ToLocalString());
            }

            WifiConfigurationValidationModel.Validations.DnsAddressTwoIsValid = true;

            var eventArgs = new WifiConfigrationValidationEventArgs();
            WBMainWindowController.Instance.EventAggregator.SendMessage(eventArgs);

            return ValidationResult.ValidResult;
        }
    }
}
