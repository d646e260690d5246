// Stand-in for MahApps.Metro, which the package registry does not serve.
using System;
using System.Threading.Tasks;
using System.Windows;

namespace MahApps.Metro.Controls.Dialogs
{
    /// <summary>
    /// Shows and hides dialogs on the dialog layer of a MetroWindow. May be called from any thread: the work is
    /// done on the window's thread. A dialog that is shown while another one is up goes on top of it; hiding it
    /// brings the one below back.
    /// </summary>
    public static class DialogManager
    {
        /// <summary>Shows a message with OK (or OK and Cancel) and returns the button pressed.</summary>
        public static Task<MessageDialogResult> ShowMessageAsync(this MetroWindow window, string title, string message, MessageDialogStyle style = MessageDialogStyle.Affirmative, MetroDialogSettings settings = null)
        {
            CheckWindow(window);
            return OnWindowThread(window, () => ShowAndWaitAsync(window, new MessageDialog(title, message, style, settings ?? new MetroDialogSettings())));
        }

        /// <summary>Shows a progress dialog and returns its controller at once.</summary>
        public static Task<ProgressDialogController> ShowProgressAsync(this MetroWindow window, string title, string message, bool isCancelable = false, MetroDialogSettings settings = null)
        {
            CheckWindow(window);
            return OnWindowThread(window, () =>
            {
                var dialog = new ProgressDialog(title, message, isCancelable, settings ?? new MetroDialogSettings());
                window.AddDialog(dialog);
                return Task.FromResult(new ProgressDialogController(window, dialog));
            });
        }

        /// <summary>Shows a dialog of the caller's own (a CustomDialog); it stays until HideMetroDialogAsync.</summary>
        public static Task ShowMetroDialogAsync(this MetroWindow window, BaseMetroDialog dialog, MetroDialogSettings settings = null)
        {
            CheckWindow(window);
            if (dialog == null)
            {
                throw new ArgumentNullException(nameof(dialog));
            }

            return OnWindowThread(window, () =>
            {
                window.AddDialog(dialog);
                return Task.CompletedTask;
            });
        }

        /// <summary>Hides a dialog; hiding one that is not shown does nothing.</summary>
        public static Task HideMetroDialogAsync(this MetroWindow window, BaseMetroDialog dialog, MetroDialogSettings settings = null)
        {
            CheckWindow(window);
            return OnWindowThread(window, () =>
            {
                window.RemoveDialog(dialog);
                return Task.CompletedTask;
            });
        }

        // The rest is reached through DialogCoordinator only.

        internal static Task<string> ShowInputAsync(this MetroWindow window, string title, string message, MetroDialogSettings settings)
        {
            return OnWindowThread(window, () => ShowAndWaitAsync(window, new InputDialog(title, message, settings ?? new MetroDialogSettings())));
        }

        internal static Task<LoginDialogData> ShowLoginAsync(this MetroWindow window, string title, string message, LoginDialogSettings settings)
        {
            return OnWindowThread(window, () => ShowAndWaitAsync(window, new LoginDialog(title, message, settings ?? new LoginDialogSettings())));
        }

        internal static Task<TDialog> GetCurrentDialogAsync<TDialog>(this MetroWindow window) where TDialog : BaseMetroDialog
        {
            return OnWindowThread(window, () => Task.FromResult(window.CurrentDialog as TDialog));
        }

        internal static string ShowModalInputExternal(this MetroWindow window, string title, string message, MetroDialogSettings settings)
        {
            return window.Dispatcher.Invoke(() => ShowModalExternal(window, new InputDialog(title, message, settings ?? new MetroDialogSettings())));
        }

        internal static LoginDialogData ShowModalLoginExternal(this MetroWindow window, string title, string message, LoginDialogSettings settings)
        {
            return window.Dispatcher.Invoke(() => ShowModalExternal(window, new LoginDialog(title, message, settings ?? new LoginDialogSettings())));
        }

        internal static MessageDialogResult ShowModalMessageExternal(this MetroWindow window, string title, string message, MessageDialogStyle style, MetroDialogSettings settings)
        {
            return window.Dispatcher.Invoke(() => ShowModalExternal(window, new MessageDialog(title, message, style, settings ?? new MetroDialogSettings())));
        }

        internal static Task<T> OnWindowThread<T>(MetroWindow window, Func<Task<T>> work)
        {
            return window.Dispatcher.CheckAccess() ? work() : window.Dispatcher.InvokeAsync(work).Task.Unwrap();
        }

        internal static Task OnWindowThread(MetroWindow window, Func<Task> work)
        {
            return window.Dispatcher.CheckAccess() ? work() : window.Dispatcher.InvokeAsync(work).Task.Unwrap();
        }

        private static async Task<T> ShowAndWaitAsync<T>(MetroWindow window, ResultDialog<T> dialog)
        {
            window.AddDialog(dialog);
            T result = await dialog.Result;
            window.RemoveDialog(dialog);
            return result;
        }

        /// <summary>Shows the dialog in a modal window of its own, in front of the given window, and waits for it.</summary>
        private static T ShowModalExternal<T>(MetroWindow owner, ResultDialog<T> dialog)
        {
            var host = new Window
            {
                Title = dialog.Title ?? string.Empty,
                Content = dialog,
                Width = 520,
                SizeToContent = SizeToContent.Height,
                ResizeMode = ResizeMode.NoResize,
                ShowInTaskbar = false,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
            };

            if (owner.IsVisible)
            {
                host.Owner = owner;
                host.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }

            dialog.Completed += host.Close;
            host.Closed += (sender, e) => dialog.Cancel();
            host.ShowDialog();
            return dialog.Result.Result;
        }

        private static void CheckWindow(MetroWindow window)
        {
            if (window == null)
            {
                throw new ArgumentNullException(nameof(window));
            }
        }
    }
}
