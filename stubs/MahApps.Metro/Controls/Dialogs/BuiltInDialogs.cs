// Stand-in for MahApps.Metro, which the package registry does not serve.
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace MahApps.Metro.Controls.Dialogs
{
    /// <summary>A dialog built in code that ends with a value: the button pressed or what was entered.</summary>
    internal abstract class ResultDialog<T> : BaseMetroDialog
    {
        private readonly TaskCompletionSource<T> _result =
            new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);

        private readonly T _cancelValue;

        protected ResultDialog(string title, T cancelValue)
        {
            Title = title;
            _cancelValue = cancelValue;
        }

        /// <summary>Completes when a button is pressed, or with the cancel value when the dialog is hidden first.</summary>
        internal Task<T> Result => _result.Task;

        /// <summary>Raised once, when the result is set.</summary>
        internal event Action Completed;

        internal void Cancel() => Complete(_cancelValue);

        internal override void OnHidden() => Cancel();

        protected void Complete(T value)
        {
            if (_result.TrySetResult(value))
            {
                Completed?.Invoke();
            }
        }
    }

    /// <summary>The pieces the built-in dialogs are made of.</summary>
    internal static class DialogParts
    {
        internal static Button MakeButton(string text, bool isDefault, bool isCancel, Action onClick)
        {
            var button = new Button
            {
                Content = text,
                MinWidth = 80,
                Margin = new Thickness(5, 0, 0, 0),
                Padding = new Thickness(8, 3, 8, 3),
                IsDefault = isDefault,
                IsCancel = isCancel,
            };
            button.Click += (sender, e) => onClick();
            return button;
        }

        internal static StackPanel ButtonRow(params Button[] buttons)
        {
            var row = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                HorizontalAlignment = HorizontalAlignment.Right,
                Margin = new Thickness(0, 15, 0, 0),
            };
            foreach (Button button in buttons)
            {
                row.Children.Add(button);
            }

            return row;
        }

        internal static TextBlock MessageText(string message)
        {
            return new TextBlock { Text = message ?? string.Empty, TextWrapping = TextWrapping.Wrap, FontSize = 15 };
        }
    }

    /// <summary>A message with OK, or with OK and Cancel (texts from the settings).</summary>
    internal sealed class MessageDialog : ResultDialog<MessageDialogResult>
    {
        private readonly Button _affirmative;

        internal MessageDialog(string title, string message, MessageDialogStyle style, MetroDialogSettings settings)
            : base(title, MessageDialogResult.Canceled)
        {
            // Only AffirmativeAndNegative adds a second button, so the styles with auxiliary
            // buttons show OK alone here. MahApps.Metro adds the first and second auxiliary
            // buttons for those styles.
            bool withNegative = style == MessageDialogStyle.AffirmativeAndNegative;
            _affirmative = DialogParts.MakeButton(settings.AffirmativeButtonText, true, !withNegative, () => Complete(MessageDialogResult.Affirmative));

            var panel = new StackPanel();
            panel.Children.Add(DialogParts.MessageText(message));
            panel.Children.Add(withNegative
                ? DialogParts.ButtonRow(_affirmative, DialogParts.MakeButton(settings.NegativeButtonText, false, true, () => Complete(MessageDialogResult.Negative)))
                : DialogParts.ButtonRow(_affirmative));
            Content = panel;
        }

        protected override void MoveFocusInside() => _affirmative.Focus();
    }

    /// <summary>A message and a text box; the text on OK, null on Cancel.</summary>
    internal sealed class InputDialog : ResultDialog<string>
    {
        /// <summary>
        /// The box always starts empty. MetroDialogSettings.DefaultText, which fills it in
        /// MahApps.Metro, is not read here.
        /// </summary>
        private readonly TextBox _input = new TextBox { Margin = new Thickness(0, 10, 0, 0) };

        internal InputDialog(string title, string message, MetroDialogSettings settings)
            : base(title, null)
        {
            var panel = new StackPanel();
            panel.Children.Add(DialogParts.MessageText(message));
            panel.Children.Add(_input);
            panel.Children.Add(DialogParts.ButtonRow(
                DialogParts.MakeButton(settings.AffirmativeButtonText, true, false, () => Complete(_input.Text)),
                DialogParts.MakeButton(settings.NegativeButtonText, false, true, () => Complete(null))));
            Content = panel;
        }

        protected override void MoveFocusInside() => _input.Focus();
    }

    /// <summary>A message, a user name and a password; the data on OK, null on Cancel.</summary>
    internal sealed class LoginDialog : ResultDialog<LoginDialogData>
    {
        private readonly TextBox _username = new TextBox { Margin = new Thickness(0, 2, 0, 0) };
        private readonly PasswordBox _password = new PasswordBox { Margin = new Thickness(0, 2, 0, 0) };

        internal LoginDialog(string title, string message, LoginDialogSettings settings)
            : base(title, null)
        {
            var panel = new StackPanel();
            panel.Children.Add(DialogParts.MessageText(message));
            // The labels are fixed text, whereas MahApps.Metro's LoginDialog takes its field hints
            // from LoginDialogSettings.
            panel.Children.Add(new TextBlock { Text = "Username", Margin = new Thickness(0, 10, 0, 0) });
            panel.Children.Add(_username);
            panel.Children.Add(new TextBlock { Text = "Password", Margin = new Thickness(0, 10, 0, 0) });
            panel.Children.Add(_password);
            panel.Children.Add(DialogParts.ButtonRow(
                DialogParts.MakeButton(settings.AffirmativeButtonText, true, false,
                    () => Complete(new LoginDialogData { Username = _username.Text, Password = _password.Password })),
                DialogParts.MakeButton(settings.NegativeButtonText, false, true, () => Complete(null))));
            Content = panel;
        }

        protected override void MoveFocusInside() => _username.Focus();
    }

    /// <summary>A message, a progress bar and an optional Cancel button; driven by a ProgressDialogController.</summary>
    internal sealed class ProgressDialog : BaseMetroDialog
    {
        private readonly TextBlock _message;
        private readonly Button _cancel;
        private bool _cancelPressed;

        internal ProgressDialog(string title, string message, bool isCancelable, MetroDialogSettings settings)
        {
            Title = title;
            _message = DialogParts.MessageText(message);
            Bar = new ProgressBar { Minimum = 0, Maximum = 1, Height = 8, Margin = new Thickness(0, 15, 0, 0) };
            _cancel = DialogParts.MakeButton(settings.NegativeButtonText, false, false, OnCancelPressed);

            var panel = new StackPanel();
            panel.Children.Add(_message);
            panel.Children.Add(Bar);
            panel.Children.Add(DialogParts.ButtonRow(_cancel));
            Content = panel;
            SetCancelable(isCancelable);
        }

        internal ProgressBar Bar { get; }

        /// <summary>Raised on the UI thread when the Cancel button is pressed.</summary>
        internal event EventHandler CancelPressed;

        /// <summary>Raised when the window has taken the dialog away (closed by its controller or by other code).</summary>
        internal event EventHandler Hidden;

        internal void SetMessage(string message) => _message.Text = message ?? string.Empty;

        internal void SetCancelable(bool value)
        {
            _cancel.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            _cancel.IsEnabled = value && !_cancelPressed;
        }

        internal override void OnHidden() => Hidden?.Invoke(this, EventArgs.Empty);

        private void OnCancelPressed()
        {
            _cancelPressed = true;
            _cancel.IsEnabled = false;
            CancelPressed?.Invoke(this, EventArgs.Empty);
        }
    }
}
