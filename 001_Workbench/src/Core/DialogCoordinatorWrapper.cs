/*
 * Turns DialogEventArgs messages into MahApps dialogs on the main window and also implements
 * IDialogCoordinator by forwarding each call to DialogCoordinator.Instance. Handle resolves the
 * title and text, then each dialog type clears whatever is showing before opening its own dialog,
 * so only one message dialog is visible at a time. A single progress controller is kept in
 * _progressDialog: ShowProgress must open it before the determinate progress messages can update
 * it, and CloseProgress, Close and the message dialogs close it. Input dialogs call the message's
 * OkCommandWithInput only when the user confirms a value.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Workbench.Controllers;
using Workbench.Core.Communication;
using Workbench.Enums;
using Workbench.Events;
using Workbench.Extensions;
using Workbench.Views.Dialogs.HoistIdInputDialog;
using Workbench.Views.Dialogs.IntegerNumberInputDialog;

namespace Workbench.Core
{
    public class DialogCoordinatorWrapper : IDialogCoordinator, IListener<DialogEventArgs>
    {
        /// <summary>
        /// Library coordinator that performs every dialog operation; the methods of this class only
        /// forward to it.
        /// </summary>
        private IDialogCoordinator _dialogCoordinator;
        /// <summary>
        /// Passed as the dialog context on every call, so all dialogs appear on this controller's
        /// window.
        /// </summary>
        private WBMainWindowController _context;
        /// <summary>
        /// Current progress dialog, shared across Handle calls; null until the first ShowProgress
        /// message.
        /// </summary>
        private ProgressDialogController _progressDialog;

        /// <summary>
        /// Turns off show and hide animations; used by every dialog except the Yes/No choice.
        /// </summary>
        private readonly MetroDialogSettings defaultDialogSettings = new MetroDialogSettings()
        {
            AnimateShow = false,
            AnimateHide = false,
        };

        /// <summary>
        /// Constructor of DialogCoordinatorWrapper. To be sure the workbench controller has to be created once before.
        /// </summary>
        public DialogCoordinatorWrapper(WBMainWindowController controller)
        {
            // The controller must exist before this wrapper, because it becomes the context of
            // every dialog shown.
            _context = controller;
            _dialogCoordinator = DialogCoordinator.Instance;
        }

        /// <summary>
        /// async void: whoever raises the event cannot await it, and the dialog sequence continues
        /// after the publisher has returned.
        /// </summary>
        public async void Handle(DialogEventArgs message)
        {
            string messageString = string.Empty;
            // A literal string in the message takes precedence; otherwise the message enum is
            // localized.
            if (message.MessageString == null)
            {
                messageString = message.Message.ToLocalString();
            }
            else
            {
                messageString = message.MessageString;
            }

            string titleString = string.Empty;
            if (message.TitleString == null)
            {
                titleString = message.Title.ToLocalString();
            }
            else
            {
                titleString = message.TitleString;
            }

            switch (message.Type)
            {
                case DialogType.Message:
                    // handling of progress dialog...
                    try
                    {
                        // Close failures are swallowed so that the message dialog is shown
                        // regardless.
                        if (_progressDialog != null && _progressDialog.IsOpen)
                        {
                            await _progressDialog.CloseAsync();
                        }
                    }
                    catch { }

                    var currentMessage = await GetCurrentDialogAsync<BaseMetroDialog>(_context);

                    // If a dialog is present we close it...
                    if (currentMessage != null)
                    {
                        await HideMetroDialogAsync(_context, currentMessage, this.defaultDialogSettings);
                    }

                    // OK-only dialog; the result is not read and no command runs.
                    await ShowMessageAsync(_context, titleString, messageString, MessageDialogStyle.Affirmative, this.defaultDialogSettings);
                    break;

                case DialogType.MessageCancel:
                    // handling of progress dialog...
                    try
                    {
                        if (_progressDialog != null && _progressDialog.IsOpen)
                        {
                            await _progressDialog.CloseAsync();
                        }
                    }
                    catch { }

                    var currentMessageCancel = await GetCurrentDialogAsync<BaseMetroDialog>(_context);

                    // If a dialog is present we close it...
                    if (currentMessageCancel != null)
                    {
                        await HideMetroDialogAsync(_context, currentMessageCancel, this.defaultDialogSettings);
                    }

                    // OkCommand runs only when the user confirms; dismissing the dialog does
                    // nothing.
                    if ((await ShowMessageAsync(_context, titleString, messageString, MessageDialogStyle.AffirmativeAndNegative, this.defaultDialogSettings)) == MessageDialogResult.Affirmative)
                    {
                        message.OkCommand.Invoke();
                    }
                    break;

                case DialogType.MessageChoice:
                    // handling of progress dialog...
                    try
                    {
                        if (_progressDialog != null && _progressDialog.IsOpen)
                        {
                            await _progressDialog.CloseAsync();
                        }
                    }
                    catch { }

                    // Built separately to relabel the buttons Yes and No; it does not set the
                    // animation flags of defaultDialogSettings.
                    var customDialogSetting = new MetroDialogSettings()
                    {
                        AffirmativeButtonText = "Yes",
                        NegativeButtonText = "No",
                    };

                    var currentMessageChoice = await GetCurrentDialogAsync<BaseMetroDialog>(_context);

                    // If a dialog is present we close it...
                    if (currentMessageChoice != null)
                    {
                        await HideMetroDialogAsync(_context, currentMessageChoice, customDialogSetting);
                    }

                    if ((await ShowMessageAsync(_context, titleString, messageString, MessageDialogStyle.AffirmativeAndNegative, customDialogSetting)) == MessageDialogResult.Affirmative)
                    {
                        message.OkCommand.Invoke();
                    }

                    break;

                case DialogType.ShowProgress:
                    // An open progress dialog is reused by changing its title and text; otherwise
                    // a new non-cancelable dialog opens in indeterminate mode.
                    if (this._progressDialog != null && this._progressDialog.IsOpen)
                    {
                        this._progressDialog.SetTitle(titleString);
                        this._progressDialog.SetMessage(messageString);
                    }
                    else
                    {
                        this._progressDialog = await ShowProgressAsync(_context, titleString, messageString, false, this.defaultDialogSettings);
                        this._progressDialog.SetIndeterminate();
                    }

                    break;

                case DialogType.ShowProgressDeterminate:
                    // Updates only a dialog opened earlier by ShowProgress. CurrentValue is a
                    // percentage, so 45 sets progress 0.45 and the text '<message> 45%
                    // <Complete>...'.
                    if (this._progressDialog != null)
                    {
                        this._progressDialog.SetTitle(titleString);
                        this._progressDialog.SetProgress(message.CurrentValue / 100d);
                        this._progressDialog.SetMessage(messageString + " " + $"{message.CurrentValue}% " + NotificationMessage.Complete.ToLocalString() + "...");
                    }

                    break;

                case DialogType.ShowProgressDeterminateWithCancel:
                    if (this._progressDialog != null)
                    {
                        this._progressDialog.SetTitle(titleString);
                        this._progressDialog.SetProgress(message.CurrentValue / 100d);
                        this._progressDialog.SetMessage(messageString + " " + $"{message.CurrentValue}% " + NotificationMessage.Complete.ToLocalString() + "...");
                        // Makes the dialog cancelable and subscribes ProgressDialogCanceled, so a
                        // cancel press stops the running core operation.
                        this._progressDialog.SetCancelable(true);
                        this._progressDialog.Canceled += this.ProgressDialogCanceled;
                    }

                    break;

                case DialogType.CloseProgress:
                    if (this._progressDialog != null)
                    {
                        // An InvalidOperationException from closing is ignored; _progressDialog
                        // keeps its reference after closing.
                        if (this._progressDialog.IsOpen)
                        {
                            try
                            {
                                await this._progressDialog.CloseAsync();
                            }
                            catch (InvalidOperationException)
                            {
                            }
                        }
                    }

                    break;

                case DialogType.IntegerNumberInput:
                    // Limits and unit come from the message; the dialog is awaited until a button
                    // is pressed.
                    var inputDialog = new IntegerNumberInputDialog(title: titleString, message: messageString, minValue: message.MinValue, maxValue: message.MaxValue, message.Unit);

                    await ShowMetroDialogAsync(_context, inputDialog, this.defaultDialogSettings);

                    int result = await inputDialog.WaitForButtonPressAsync();

                    await HideMetroDialogAsync(_context, inputDialog);

                    // Return the input dialog result only if its not -1 (close button pressed)
                    if (result >= 0)
                    {
                        message.OkCommandWithInput.Invoke(result.ToString());
                    }

                    break;

                case DialogType.Input:
                    // ShowInputAsync yields null when the user cancels, so the command runs only
                    // for confirmed input, even an empty one.
                    string inputResult = await ShowInputAsync(_context, titleString, messageString, this.defaultDialogSettings);
                    if (inputResult != null)
                    {
                        message.OkCommandWithInput.Invoke(inputResult);
                    }

                    break;

                case DialogType.HoistIdInput:
                    var hoistIdInputDialog = new HoistIdInputDialog(
                        title: titleString,
                        message: messageString,
                        maxCharCount: message.MaxCharCount);

                    await ShowMetroDialogAsync(_context, hoistIdInputDialog, this.defaultDialogSettings);

                    string hoistIdInputResult = await hoistIdInputDialog.WaitForButtonPressAsync();

                    await HideMetroDialogAsync(_context, hoistIdInputDialog);

                    // Return the input dialog result only if it is not empty
                    if (hoistIdInputResult != string.Empty)
                    {
                        message.OkCommandWithInput.Invoke(hoistIdInputResult.ToString());
                    }

                    break;

                // Same clearing steps as the message cases, but no new dialog is shown.
                case DialogType.Close:
                    // handling of progress dialog...
                    try
                    {
                        if (_progressDialog != null && _progressDialog.IsOpen)
                        {
                            await _progressDialog.CloseAsync();
                        }
                    }
                    catch { }

                    var currentMessageClose = await GetCurrentDialogAsync<BaseMetroDialog>(_context);

                    // If a dialog is present we close it...
                    if (currentMessageClose != null)
                    {
                        await HideMetroDialogAsync(_context, currentMessageClose, this.defaultDialogSettings);
                    }

                    break;
            }
        }

        /// <summary>
        /// Raised by a cancelable progress dialog; asks CoreManager to cancel its current
        /// operation.
        /// </summary>
        private void ProgressDialogCanceled(object sender, EventArgs e)
        {
            CoreManager.Instance.CancelCoreOperation();
        }

        public Task<TDialog> GetCurrentDialogAsync<TDialog>(object context) where TDialog : BaseMetroDialog
        {
            return _dialogCoordinator.GetCurrentDialogAsync<TDialog>(context);
        }

        public Task HideMetroDialogAsync(object context, BaseMetroDialog dialog, MetroDialogSettings settings = null)
        {
            // Catches exceptions thrown while the hide call starts, logs them and returns a
            // completed task so awaiting callers go on; errors inside the returned task still
            // reach the awaiting caller.
            try
            {
                return _dialogCoordinator.HideMetroDialogAsync(context, dialog, settings);
            }
            catch (Exception e)
            {
                GMLog.Error("Hide metro dialog failed", e);
                return Task.CompletedTask;
            }
        }

        public Task<string> ShowInputAsync(object context, string title, string message, MetroDialogSettings settings = null)
        {
            return _dialogCoordinator.ShowInputAsync(context, title, message, settings);
        }

        public Task<LoginDialogData> ShowLoginAsync(object context, string title, string message, LoginDialogSettings settings = null)
        {
            return _dialogCoordinator.ShowLoginAsync(context, title, message, settings);
        }

        public Task<MessageDialogResult> ShowMessageAsync(object context, string title, string message, MessageDialogStyle style = MessageDialogStyle.Affirmative, MetroDialogSettings settings = null)
        {
            return _dialogCoordinator.ShowMessageAsync(context, title, message, style, settings);
        }

        public Task ShowMetroDialogAsync(object context, BaseMetroDialog dialog, MetroDialogSettings settings = null)
        {
            return _dialogCoordinator.ShowMetroDialogAsync(context, dialog, settings);
        }

        /// <summary>
        /// The Modal External methods are the blocking forms of the dialogs and return the result
        /// directly instead of a task.
        /// </summary>
        public string ShowModalInputExternal(object context, string title, string message, MetroDialogSettings settings = null)
        {
            return _dialogCoordinator.ShowModalInputExternal(context, title, message, settings);
        }

        public LoginDialogData ShowModalLoginExternal(object context, string title, string message, LoginDialogSettings settings = null)
        {
            return _dialogCoordinator.ShowModalLoginExternal(context, title, message, settings);
        }

        public MessageDialogResult ShowModalMessageExternal(object context, string title, string message, MessageDialogStyle style = MessageDialogStyle.Affirmative, MetroDialogSettings settings = null)
        {
            return _dialogCoordinator.ShowModalMessageExternal(context, title, message, style, settings);
        }

        public Task<ProgressDialogController> ShowProgressAsync(object context, string title, string message, bool isCancelable = false, MetroDialogSettings settings = null)
        {
            return _dialogCoordinator.ShowProgressAsync(context, title, message, isCancelable, settings);
        }
    }
}
