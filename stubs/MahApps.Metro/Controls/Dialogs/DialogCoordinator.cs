// Stand-in for MahApps.Metro, which the package registry does not serve.
using System;
using System.Threading.Tasks;
using System.Windows;

namespace MahApps.Metro.Controls.Dialogs
{
    /// <summary>
    /// The IDialogCoordinator that finds the window for a context: the context itself when it is a MetroWindow,
    /// else the open MetroWindow whose DataContext is the context, else the MetroWindow that holds the context
    /// (when it is an element), else the application's main window.
    /// </summary>
    public class DialogCoordinator : IDialogCoordinator
    {
        public static readonly IDialogCoordinator Instance = new DialogCoordinator();

        public Task<string> ShowInputAsync(object context, string title, string message, MetroDialogSettings settings = null)
            => GetWindow(context).ShowInputAsync(title, message, settings);

        public string ShowModalInputExternal(object context, string title, string message, MetroDialogSettings settings = null)
            => GetWindow(context).ShowModalInputExternal(title, message, settings);

        public Task<LoginDialogData> ShowLoginAsync(object context, string title, string message, LoginDialogSettings settings = null)
            => GetWindow(context).ShowLoginAsync(title, message, settings);

        public LoginDialogData ShowModalLoginExternal(object context, string title, string message, LoginDialogSettings settings = null)
            => GetWindow(context).ShowModalLoginExternal(title, message, settings);

        public Task<MessageDialogResult> ShowMessageAsync(object context, string title, string message, MessageDialogStyle style = MessageDialogStyle.Affirmative, MetroDialogSettings settings = null)
            => GetWindow(context).ShowMessageAsync(title, message, style, settings);

        public MessageDialogResult ShowModalMessageExternal(object context, string title, string message, MessageDialogStyle style = MessageDialogStyle.Affirmative, MetroDialogSettings settings = null)
            => GetWindow(context).ShowModalMessageExternal(title, message, style, settings);

        public Task<ProgressDialogController> ShowProgressAsync(object context, string title, string message, bool isCancelable = false, MetroDialogSettings settings = null)
            => GetWindow(context).ShowProgressAsync(title, message, isCancelable, settings);

        public Task ShowMetroDialogAsync(object context, BaseMetroDialog dialog, MetroDialogSettings settings = null)
            => GetWindow(context).ShowMetroDialogAsync(dialog, settings);

        public Task HideMetroDialogAsync(object context, BaseMetroDialog dialog, MetroDialogSettings settings = null)
            => GetWindow(context).HideMetroDialogAsync(dialog, settings);

        public Task<TDialog> GetCurrentDialogAsync<TDialog>(object context) where TDialog : BaseMetroDialog
            => GetWindow(context).GetCurrentDialogAsync<TDialog>();

        /// <summary>
        /// MahApps.Metro finds the window only through a DialogParticipation.Register binding and
        /// throws when the context is not registered. This stub needs no registration: it matches
        /// the window's DataContext, then the window that holds an element, and falls back to the
        /// main window.
        /// </summary>
        private static MetroWindow GetWindow(object context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            if (context is MetroWindow direct)
            {
                return direct;
            }

            Application application = Application.Current
                ?? throw new InvalidOperationException("There is no WPF application to show a dialog in.");

            MetroWindow window = application.Dispatcher.Invoke(() =>
            {
                foreach (Window candidate in application.Windows)
                {
                    if (candidate is MetroWindow metroWindow && ReferenceEquals(metroWindow.DataContext, context))
                    {
                        return metroWindow;
                    }
                }

                if (context is DependencyObject element && Window.GetWindow(element) is MetroWindow holder)
                {
                    return holder;
                }

                return application.MainWindow as MetroWindow;
            });

            return window ?? throw new InvalidOperationException("No MetroWindow was found for the dialog context " + context.GetType().Name + ".");
        }
    }
}
