using System;
using System.Collections.Generic;
using System.Linq;
using Workbench.Controllers;
using Workbench.Enums;
using Workbench.Model;

namespace Workbench.Events
{
    /// <summary>Where a notification is shown in the main window.</summary>
    public enum NotificationPosition
    {
        /// <summary>The notification band at the top of the window.</summary>
        Top,

        /// <summary>The band at the bottom (messages of a screen's own action, e.g. the Wi-Fi PC connection test).</summary>
        Bottom
    }

    /// <summary>Asks the NotificationFlyoutController to show a notification (sent through the EventAggregator).</summary>
    public class NotificationFlyoutEventArgs : EventArgs
    {
        public NotificationFlyoutEventArgs(string message, bool inProgress, NotificationStatus status,
            IEnumerable<ButtonModel> buttons, NotificationPosition position)
        {
            Message = message ?? string.Empty;
            InProgress = inProgress;
            Status = status;
            Buttons = (buttons ?? Enumerable.Empty<ButtonModel>()).Where(x => x != null).ToList();
            Position = position;
        }

        public string Message { get; }

        /// <summary>Whether the notification stands for something still running (shown with a progress bar).</summary>
        public bool InProgress { get; }

        public NotificationStatus Status { get; }

        public IReadOnlyList<ButtonModel> Buttons { get; }

        public NotificationPosition Position { get; }
    }

    public static class NotificationFlyoutExtension
    {
        /// <summary>
        /// Shows the message in the notification band at the top of the main window. Each button closes the notification,
        /// then does what the button stands for (Retry connects again, Settings opens the settings; the others only close).
        /// ButtonText.NotAvailable (the value of an empty <c>new ButtonText[1]</c>) adds no button.
        /// </summary>
        public static void ShowNotificationFlyout(this string message, bool progress = false,
            NotificationStatus status = NotificationStatus.Default, params ButtonText[] buttons)
        {
            var models = (buttons ?? new ButtonText[0])
                .Where(x => x != ButtonText.NotAvailable)
                .Distinct()
                .Select(x => new ButtonModel { Text = x, Command = x.GetCommand() })
                .ToList();

            Send(new NotificationFlyoutEventArgs(message, progress, status, models, NotificationPosition.Top));
        }

        internal static void Send(NotificationFlyoutEventArgs notification)
        {
            WBMainWindowController.Instance.EventAggregator.SendMessage(notification);
        }
    }

    public static class BottomNotificationFlyoutExtension
    {
        /// <summary>
        /// Shows the message in the notification band at the bottom of the main window, with the buttons as given
        /// (their commands are used as they are, e.g. WBMainWindowController.DismissBottomNotificationCommand).
        /// </summary>
        public static void ShowNotificationFlyout(string message, bool progress = false,
            NotificationStatus status = NotificationStatus.Default, params ButtonModel[] buttons)
        {
            NotificationFlyoutExtension.Send(
                new NotificationFlyoutEventArgs(message, progress, status, buttons, NotificationPosition.Bottom));
        }
    }
}
