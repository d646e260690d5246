// Stand-in for MahApps.Metro, which the package registry does not serve.
using System.Threading.Tasks;

namespace MahApps.Metro.Controls.Dialogs
{
    /// <summary>
    /// Shows dialogs for a context: the MetroWindow itself, or the view model that is the DataContext of a
    /// MetroWindow (see DialogCoordinator). These are the members that 001's DialogCoordinatorWrapper implements.
    /// </summary>
    public interface IDialogCoordinator
    {
        Task<string> ShowInputAsync(object context, string title, string message, MetroDialogSettings settings = null);

        string ShowModalInputExternal(object context, string title, string message, MetroDialogSettings settings = null);

        Task<LoginDialogData> ShowLoginAsync(object context, string title, string message, LoginDialogSettings settings = null);

        LoginDialogData ShowModalLoginExternal(object context, string title, string message, LoginDialogSettings settings = null);

        Task<MessageDialogResult> ShowMessageAsync(object context, string title, string message, MessageDialogStyle style = MessageDialogStyle.Affirmative, MetroDialogSettings settings = null);

        MessageDialogResult ShowModalMessageExternal(object context, string title, string message, MessageDialogStyle style = MessageDialogStyle.Affirmative, MetroDialogSettings settings = null);

        Task<ProgressDialogController> ShowProgressAsync(object context, string title, string message, bool isCancelable = false, MetroDialogSettings settings = null);

        Task ShowMetroDialogAsync(object context, BaseMetroDialog dialog, MetroDialogSettings settings = null);

        Task HideMetroDialogAsync(object context, BaseMetroDialog dialog, MetroDialogSettings settings = null);

        Task<TDialog> GetCurrentDialogAsync<TDialog>(object context) where TDialog : BaseMetroDialog;
    }
}
