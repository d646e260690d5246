/*
 * Maps button texts to commands taken from the main window controller singleton, so a button model
 * can get its command from its text alone.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Workbench.Controllers;
using Workbench.Enums;

namespace Workbench.Model
{
    public static class ButtonExtensions
    {
        private static readonly Dictionary<ButtonText, ICommand> ButtonCommands = new Dictionary<ButtonText, ICommand>() 
        {
            {ButtonText.Dismiss, WBMainWindowController.Instance.DismissNotificationCommand},
            {ButtonText.Retry, WBMainWindowController.Instance.RetryConnectingCommand},
            {ButtonText.Settings, WBMainWindowController.Instance.OpenSettingsCommand},
        };
        public static ICommand GetCommand(this ButtonText button)
        {
            // A text missing from the map yields a default pair, so the result is null rather than
            // an exception.
            var result = ButtonCommands.FirstOrDefault(x => x.Key == button);
            return result.Value;
        }

    }
}
