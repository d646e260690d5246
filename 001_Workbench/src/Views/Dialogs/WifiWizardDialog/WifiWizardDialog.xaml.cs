using System;
using System.Globalization;
using System.Net;
using System.Windows;
using System.Windows.Data;
using MahApps.Metro.Controls.Dialogs;
using Valtabex.Core.Extensions;
using Workbench.Controllers;
using Workbench.Controllers.SIC;
using Workbench.Enums;
using Workbench.Events;
using Workbench.Extensions;
using Workbench.Model;

namespace Workbench.Views.Dialogs.WifiWizardDialog
{
    /// <summary>
    /// The Wi-Fi wizard (network, authentication, IP, DNS). Its DataContext is the WiFiController; Next and OK are enabled
    /// only while the validation rules find every input in use valid (a hidden one, or one of an earlier wizard, does not count).
    /// </summary>
    public partial class WifiWizardDialog : CustomDialog, IListener<WifiConfigrationValidationEventArgs>
    {
        public WifiWizardDialog(WiFiController controller)
        {
            DataContext = controller;
            WifiConfigurationValidationModel.Reset();
            InitializeComponent();
            // An address the model sets (DHCP clears the IP, automatic DNS the DNS addresses) replaces what was typed, error and all.
            controller.WiFiWizardConfig.PropertyChanged += (sender, e) =>
            {
                var v = WifiConfigurationValidationModel.Validations;
                v.IpAddressIsValid |= e.PropertyName == nameof(WifiConfigurationModel.HoistIp);
                v.DnsAddressOneIsValid |= e.PropertyName == nameof(WifiConfigurationModel.DnsAddressOne);
                v.DnsAddressTwoIsValid |= e.PropertyName == nameof(WifiConfigurationModel.DnsAddressTwo);
                Handle(null);
            };
            Title = Workbench.Enums.DialogTitle.WiFiConfigTitle.ToLocalString();
            WBMainWindowController.Instance.EventAggregator.AddListener(this);
            Unloaded += (sender, e) => WBMainWindowController.Instance.EventAggregator.RemoveListener(this);
        }

        public void Handle(WifiConfigrationValidationEventArgs message)
        {
            var v = WifiConfigurationValidationModel.Validations;
            var c = ((WiFiController)DataContext).WiFiWizardConfig;
            var valid = v.SsidIsValid && (c.IsEnterpriseMode ? v.EapUsernameIsValid && v.EapPasswordIsValid : v.WpaKeyIsValid)
                && (c.DhcpDnsAvailable || v.IpAddressIsValid && v.SubnetIsValid && v.GatewayIsValid)
                && (c.DnsMode == DNSMode.Automatic || v.DnsAddressOneIsValid && v.DnsAddressTwoIsValid);
            Dispatcher.Invoke(() => NextButton.IsEnabled = ApplyButton.IsEnabled = valid);
        }
    }

    /// <summary>Visible when the current step is the one given as parameter.</summary>
    public class StepVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is int step && step.ToString() == parameter as string ? Visibility.Visible : Visibility.Collapsed;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Binding.DoNothing;
    }

    /// <summary>An IPAddress as text in the wizard's inputs.</summary>
    public class IPAddressTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value?.ToString() ?? string.Empty;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            IPAddress.TryParse(value as string, out var address) ? address : Binding.DoNothing;
    }

    /// <summary>An enum value as the rest of the program shows it: its description (else its name, underscores as spaces).</summary>
    public class EnumDescriptionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => (value as Enum)?.ToStringFormatted() ?? value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Binding.DoNothing;
    }

    public class InverseBooleanConverter : IValueConverter
    {
        public static readonly InverseBooleanConverter Instance = new InverseBooleanConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);
    }
}
