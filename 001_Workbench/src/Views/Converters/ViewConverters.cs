using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Valtabex.Message.Enums;
using Workbench.Enums;
using Workbench.Extensions;
using Workbench.Model;

namespace Workbench.Views.Converters
{
    // The converters the shell and its views use (App.xaml holds one instance of each, by the class name as key).

    /// <summary>An enum value to its text in the current language (ToLocalString); anything else to its ToString().</summary>
    public class LocalizeEnumConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is Enum enumValue ? enumValue.ToLocalString() : value?.ToString() ?? string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Binding.DoNothing;
    }

    /// <summary>
    /// A hamburger menu label (the controllers set it to their ViewHeader's name in upper case) to the localized header.
    /// </summary>
    public class MenuLabelConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var label = value as string;
            if (string.IsNullOrEmpty(label))
            {
                return string.Empty;
            }

            foreach (ViewHeader header in Enum.GetValues(typeof(ViewHeader)))
            {
                if (string.Equals(header.ToString(), label, StringComparison.OrdinalIgnoreCase))
                {
                    return header.ToLocalString().ToUpper(culture);
                }
            }

            return label;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Binding.DoNothing;
    }

    /// <summary>A resource key (ButtonModel.IconResource and the like) to the resource (an icon of App.xaml), or null.</summary>
    public class IconResourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var key = value as string;
            return string.IsNullOrEmpty(key) ? null : Application.Current?.TryFindResource(key);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Binding.DoNothing;
    }

    /// <summary>true: Collapsed, false: Visible.</summary>
    public class InverseBooleanToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool b && b ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is Visibility v && v != Visibility.Visible;
        }
    }

    /// <summary>The background of a notification by its status.</summary>
    public class NotificationStatusToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var key = value is NotificationStatus status && status == NotificationStatus.Error ? "NotificationErrorBrush"
                : value is NotificationStatus success && success == NotificationStatus.Success ? "NotificationSuccessBrush"
                : "NotificationDefaultBrush";

            return Application.Current?.TryFindResource(key) as Brush ?? Brushes.DimGray;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Binding.DoNothing;
    }

    /// <summary>A weight unit to its symbol (kg, lbs).</summary>
    public class WeightUnitConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case WeightUnit.SI_UNIT_KG:
                    return "kg";
                case WeightUnit.SI_UNIT_LBS:
                    return "lbs";
                default:
                    return value?.ToString() ?? string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Binding.DoNothing;
    }

    /// <summary>A language of the program (TempLanguageUnit or LanguageUnit) to its own name (English, dansk).</summary>
    public class LanguageNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || !Enum.TryParse(value.ToString(), out LanguageUnit language))
            {
                return value?.ToString() ?? string.Empty;
            }

            var name = App.GetCulture(language).NativeName;
            return string.IsNullOrEmpty(name) ? value.ToString() : char.ToUpper(name[0], culture) + new string(name.Skip(1).ToArray());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Binding.DoNothing;
    }
}
