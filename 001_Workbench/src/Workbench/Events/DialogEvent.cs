/*
 * Declares the dialog event handler and the dialog kinds a request can name, from messages and
 * progress displays to input prompts and closing.
 */
namespace Workbench.Events
{
    public delegate void DialogEventHandler(object sender, DialogEventArgs e);
    public enum DialogType
    {
        Message,
        MessageCancel,
        MessageChoice,
        ShowProgress,
        ShowProgressDeterminate,
        ShowProgressDeterminateWithCancel,
        CloseProgress,
        IntegerNumberInput,
        Input,
        HoistIdInput,
        Close
    }
}
