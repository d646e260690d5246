using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using Workbench.Commands;
using Workbench.Core;
using Workbench.Events;
using Workbench.Model;

namespace Workbench.Controllers
{
    /// <summary>One notification band of the main window: its message, state and buttons (view: NotificationFlyoutView).</summary>
    public class NotificationModel : BindableBase
    {
        private string _message = string.Empty;
        private bool _isOpen;
        private bool _inProgress;
        private NotificationStatus _status;

        public NotificationModel(Action close)
        {
            DismissCommand = new RelayCommand<object>(x => close());
        }

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        public bool IsOpen
        {
            get => _isOpen;
            set => SetProperty(ref _isOpen, value);
        }

        public bool InProgress
        {
            get => _inProgress;
            set => SetProperty(ref _inProgress, value);
        }

        public NotificationStatus Status
        {
            get => _status;
            set => SetProperty(ref _status, value);
        }

        public ObservableCollection<ButtonModel> Buttons { get; } = new ObservableCollection<ButtonModel>();

        /// <summary>The close button of the band.</summary>
        public ICommand DismissCommand { get; }
    }

    /// <summary>
    /// The notifications of the main window: one band at the top (NotificationFlyoutExtension.ShowNotificationFlyout)
    /// and one at the bottom (BottomNotificationFlyoutExtension). It listens on the EventAggregator; a new notification
    /// replaces the one shown. An error notification goes away by itself once a hoist has been identified.
    /// </summary>
    public class NotificationFlyoutController : BindableBase,
        IListener<NotificationFlyoutEventArgs>, IListener<ProductIdentificationSicEventArgs>
    {
        public NotificationFlyoutController()
        {
            Notification = new NotificationModel(CloseNotification);
            BottomNotification = new NotificationModel(CloseBottomNotification);
        }

        /// <summary>The band at the top of the window.</summary>
        public NotificationModel Notification { get; }

        /// <summary>The band at the bottom of the window.</summary>
        public NotificationModel BottomNotification { get; }

        public void CloseNotification()
        {
            OnUiThread(() => Close(Notification));
        }

        public void CloseBottomNotification()
        {
            OnUiThread(() => Close(BottomNotification));
        }

        public void Handle(NotificationFlyoutEventArgs message)
        {
            OnUiThread(() =>
            {
                if (message.Position == NotificationPosition.Bottom)
                {
                    Show(BottomNotification, message, wrapCommands: false);
                }
                else
                {
                    Show(Notification, message, wrapCommands: true);
                }
            });
        }

        public void Handle(ProductIdentificationSicEventArgs message)
        {
            if (message.Status == IdentificationStatus.Finished)
            {
                OnUiThread(() =>
                {
                    if (Notification.IsOpen && Notification.Status == NotificationStatus.Error)
                    {
                        Close(Notification);
                    }
                });
            }
        }

        private void Show(NotificationModel target, NotificationFlyoutEventArgs message, bool wrapCommands)
        {
            GMLog.Debug("Notification ({Status}): {Message}", message.Status, message.Message);

            target.Message = message.Message;
            target.Status = message.Status;
            target.InProgress = message.InProgress;
            target.Buttons.Clear();

            foreach (var button in message.Buttons)
            {
                if (wrapCommands)
                {
                    // A button of the top band closes it, then does its own action (if it has one).
                    var action = button.Command;
                    button.Command = new RelayCommand<object>(x =>
                    {
                        Close(target);
                        if (action != null && action.CanExecute(x))
                        {
                            action.Execute(x);
                        }
                    });
                }

                target.Buttons.Add(button);
            }

            target.IsOpen = true;
        }

        private static void Close(NotificationModel target)
        {
            target.IsOpen = false;
            target.InProgress = false;
            target.Buttons.Clear();
        }

        private static void OnUiThread(Action action)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                dispatcher.BeginInvoke(action);
            }
        }
    }
}
