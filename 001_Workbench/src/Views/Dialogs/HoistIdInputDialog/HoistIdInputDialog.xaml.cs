using System.Threading.Tasks;
using System.Windows;
using MahApps.Metro.Controls.Dialogs;

namespace Workbench.Views.Dialogs.HoistIdInputDialog
{
    /// <summary>
    /// Asks for a hoist ID of at most maxCharCount characters. Cancel ends the dialog with an empty text.
    /// </summary>
    public partial class HoistIdInputDialog : CustomDialog
    {
        private readonly TaskCompletionSource<string> _result = new TaskCompletionSource<string>();

        public HoistIdInputDialog(string title, string message, int maxCharCount)
        {
            InitializeComponent();

            Title = title;
            MessageText.Text = message;
            PART_TextBox.MaxLength = maxCharCount;
            Loaded += (sender, e) => PART_TextBox.Focus();
        }

        /// <summary>The hoist ID entered, or an empty text when the dialog was cancelled.</summary>
        public Task<string> WaitForButtonPressAsync()
        {
            return _result.Task;
        }

        private void AffirmativeButton_Click(object sender, RoutedEventArgs e)
        {
            _result.TrySetResult(PART_TextBox.Text.Trim());
        }

        private void NegativeButton_Click(object sender, RoutedEventArgs e)
        {
            _result.TrySetResult(string.Empty);
        }
    }
}
