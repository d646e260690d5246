/*
 * Declares the four kinds of dialog an embedded dialog view can show.
 */
using System.Windows.Controls;

using MahApps.Metro.Controls;

namespace Workbench.Views.Dialogs.WizardProgressBar
{
    public enum EmbeddedDialogType { InitialDialog, ProgressDialog, ResultDialog, InputDialog }
}
