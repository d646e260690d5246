using System.Windows.Input;
using MahApps.Metro.Controls.Dialogs;

namespace Workbench.Views.Dialogs.ErrorMessageDialog
{
    /// <summary>
    /// Shows an error with an OK button, which runs the hide command the caller gives (the caller hides the dialog).
    /// </summary>
    public partial class ErrorMessageDialog : CustomDialog
    {
        public ErrorMessageDialog(string title, string message, ICommand hide)
        {
            InitializeComponent();

            Title = title;
            MessageText.Text = message;
            PART_AffirmativeButton.Command = hide;
        }
    }
}
