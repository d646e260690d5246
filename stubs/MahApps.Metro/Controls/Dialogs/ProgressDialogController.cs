// Stand-in for MahApps.Metro, which the package registry does not serve.
using System;
using System.Threading.Tasks;

namespace MahApps.Metro.Controls.Dialogs
{
    /// <summary>
    /// Drives a progress dialog that DialogManager.ShowProgressAsync has shown. The setters may be called from any
    /// thread: they are carried over to the dialog's thread.
    /// </summary>
    public class ProgressDialogController
    {
        private readonly MetroWindow _window;
        private readonly ProgressDialog _dialog;
        private volatile bool _isOpen = true;

        internal ProgressDialogController(MetroWindow window, ProgressDialog dialog)
        {
            _window = window;
            _dialog = dialog;
            _dialog.Hidden += (sender, e) => _isOpen = false;
            _dialog.CancelPressed += (sender, e) => Canceled?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Raised (on the UI thread) when the user presses Cancel; the dialog stays open until closed.</summary>
        public event EventHandler Canceled;

        /// <summary>True until the dialog is closed, by CloseAsync or by other code hiding it.</summary>
        public bool IsOpen => _isOpen;

        public void SetIndeterminate() => OnDialogThread(() => _dialog.Bar.IsIndeterminate = true);

        /// <summary>Shows the progress as a fraction, 0 to 1 (values outside are clamped).</summary>
        public void SetProgress(double value)
        {
            double fraction = double.IsNaN(value) ? 0 : Math.Max(0, Math.Min(1, value));
            OnDialogThread(() =>
            {
                _dialog.Bar.IsIndeterminate = false;
                _dialog.Bar.Value = fraction;
            });
        }

        public void SetMessage(string message) => OnDialogThread(() => _dialog.SetMessage(message));

        public void SetTitle(string title) => OnDialogThread(() => _dialog.Title = title);

        public void SetCancelable(bool value) => OnDialogThread(() => _dialog.SetCancelable(value));

        /// <summary>Takes the dialog off the window; closing it again does nothing.</summary>
        public Task CloseAsync()
        {
            return DialogManager.OnWindowThread(_window, () =>
            {
                _window.RemoveDialog(_dialog);
                _isOpen = false;
                return Task.CompletedTask;
            });
        }

        private void OnDialogThread(Action action)
        {
            if (_dialog.Dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                // Asynchronous, so that a worker thread never waits on a busy UI thread; the order of calls is kept.
                _dialog.Dispatcher.BeginInvoke(action);
            }
        }
    }
}
