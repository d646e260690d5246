/*
 * Shows a cancellable MahApps progress dialog over the main window and moves its bar from log
 * status callbacks. ShowLogProgressWindow must run first, because it creates the cancellation
 * source and stores the dialog controller that the Handler callback and CloseLogProgressWindow
 * use. Cancelling the dialog cancels the token exposed by CancellationToken.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Valtabex.Core;

namespace Workbench.Controllers.SIC
{
    class ProgressOverlayController
    {

        private ProgressDialogController _logProgressController;
        private CancellationTokenSource _cancellationTokenSource;

        public Valtabex.Core.EventHandlers.LogStatusEventHandler Handler
        {
            // Each get returns a new delegate bound to LogStatusUpdated.
            get { return new Valtabex.Core.EventHandlers.LogStatusEventHandler(LogStatusUpdated); }
        }

        public CancellationToken CancellationToken
        {
            get { return _cancellationTokenSource.Token; }
        }

        private void LogProgressWindowCancelled(object sender, EventArgs e)
        {
            _cancellationTokenSource.Cancel();
        }

        public async Task ShowLogProgressWindow(string title)
        {
            // A fresh source for each showing, so a token cancelled during an earlier run is not
            // handed out again.
            _cancellationTokenSource = new CancellationTokenSource();

            // Run the LogUpload in another thread, but the ShowProgressAsync needs to run in MainThread
            await Application.Current.Dispatcher.Invoke(async delegate
            {
                // Show dialog
                var dialog = await DialogManager.ShowProgressAsync(Application.Current.MainWindow as MetroWindow, title, "");
                // Assign the progress overlay controller as a global variable - for use in the thread
                _logProgressController = dialog;
                _logProgressController.SetCancelable(true);
                _logProgressController.Canceled += LogProgressWindowCancelled;
            });
        }

        public async Task CloseLogProgressWindow()
        {
            // Invoke returns the Task of the async delegate, and awaiting it means the dialog has
            // closed before this method returns.
            await Application.Current.Dispatcher.Invoke(async delegate
            {
                await _logProgressController.CloseAsync();
            });
        }

        private void LogStatusUpdated(int currentLog, int totalLogs)
        {
            // Set progressbar to currentLog / totalLogs
            double progress = (double)currentLog / totalLogs;

            // Clamps the value to 0..1, so 5 of 4 and positive infinity both become 1.
            _logProgressController.SetProgress(Math.Max(0, Math.Min(1, progress)));
        }

    }
}
