/*
 * Asks for a whole number in a range. Each text change parses the input again and enables OK only
 * for a number within the bounds. The result comes through a TaskCompletionSource that the button
 * handlers complete; TrySetResult lets the first click win and ignores later ones.
 */
using System.Globalization;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls.Dialogs;

namespace Workbench.Views.Dialogs.IntegerNumberInputDialog
{
    /// <summary>
    /// Asks for a whole number between a minimum and a maximum. OK is enabled only for a number in the range;
    /// Cancel ends the dialog with -1 and WasCancelled set.
    /// </summary>
    public partial class IntegerNumberInputDialog : CustomDialog
    {
        private readonly int _minValue;
        private readonly int _maxValue;
        private readonly TaskCompletionSource<int> _result = new TaskCompletionSource<int>();

        public IntegerNumberInputDialog(string title, string message, int minValue, int maxValue, string unit)
        {
            InitializeComponent();

            Title = title;
            _minValue = minValue;
            _maxValue = maxValue;
            MessageText.Text = message;
            UnitText.Text = unit;
            RangeText.Text = $"{minValue} - {maxValue}";
            Loaded += (sender, e) => PART_TextBox.Focus();
        }

        public bool WasCancelled { get; private set; }

        /// <summary>The number entered, or -1 when the dialog was cancelled.</summary>
        public Task<int> WaitForButtonPressAsync()
        {
            return _result.Task;
        }

        private bool TryGetValue(out int value)
        {
            // Parses with the current culture and integer style (sign and surrounding spaces
            // allowed); both bounds are inclusive, e.g. with 1 and 10, "10" passes and "11" or
            // "abc" fail.
            return int.TryParse(PART_TextBox.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out value)
                && value >= _minValue && value <= _maxValue;
        }

        private void Input_TextChanged(object sender, TextChangedEventArgs e)
        {
            var valid = TryGetValue(out _);
            PART_AffirmativeButton.IsEnabled = valid;
            // Hidden for empty text, so a freshly opened dialog does not start by showing the
            // range as an error.
            RangeText.Visibility = valid || PART_TextBox.Text.Length == 0 ? Visibility.Collapsed : Visibility.Visible;
        }

        private void AffirmativeButton_Click(object sender, RoutedEventArgs e)
        {
            // Parses again at the click rather than trusting the button's enabled state.
            if (TryGetValue(out var value))
            {
                _result.TrySetResult(value);
            }
        }

        private void NegativeButton_Click(object sender, RoutedEventArgs e)
        {
            // Set before completing, so whoever awaits the task can tell a cancel from an entered
            // -1 when -1 lies in the range.
            WasCancelled = true;
            _result.TrySetResult(-1);
        }
    }
}
