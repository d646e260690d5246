using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MahApps.Metro.Controls;
using Workbench.Controllers;
using Workbench.Core.Communication;

namespace Workbench
{
    /// <summary>
    /// The shell: the hamburger menu of the profile's screens, the current screen, the options flyout (Settings),
    /// the notifications and the status bar. Its view model is <see cref="WBMainWindowController"/>.
    /// </summary>
    public partial class WBMainWindow : MetroWindow
    {
        private readonly WBMainWindowController _controller;

        public WBMainWindow()
        {
            InitializeComponent();

            _controller = WBMainWindowController.Instance;
            DataContext = _controller;

            // The profile first: the licence check (it may hook this window's Loaded for the licence dialog), the title.
            var profile = _controller.SetupApplicationProfile(this);
            GMLog.Info($"Application profile: {profile}");

            // Then the screens of the profile; the first one is shown.
            _controller.LoadMenu();

            Loaded += OnLoaded;
            Closing += OnClosing;
        }

        /// <summary>The window is up: connect on the COM port of the settings and identify the hoist.</summary>
        private async void OnLoaded(object sender, RoutedEventArgs e)
        {
            Loaded -= OnLoaded;

            try
            {
                await _controller.TryConnect();
            }
            catch (Exception ex)
            {
                GMLog.Error("Connecting to the hoist failed", ex);
                _controller.IsCommunicatingWithHoist = false;
            }
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            try
            {
                _controller.StopAllControllerTasks();
                _ = _controller.StopDigitalTwinTasksAsync();
                CoreManager.Instance.Disconnect();
            }
            catch (Exception ex)
            {
                GMLog.Error("Closing the connection to the hoist failed", ex);
            }
        }

        /// <summary>A screen of the menu was chosen (by the user or by the controller): show it.</summary>
        private void OnMenuSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (MenuList.SelectedItem is HamburgerMenuItem item)
            {
                _controller.SwitchView(item);
            }
        }

        /// <summary>An option was clicked: open its flyout, or close it when it is open (a second click).</summary>
        private void OnOptionsMenuItemClick(object sender, MouseButtonEventArgs e)
        {
            OpenOption(sender as ListBoxItem);
        }

        private void OnOptionsMenuItemKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter || e.Key == Key.Space)
            {
                OpenOption(sender as ListBoxItem);
            }
        }

        private void OpenOption(ListBoxItem listBoxItem)
        {
            if (listBoxItem?.DataContext is HamburgerMenuItem item && item.TargetPageType != null)
            {
                _controller.HandleOptionMenuClick(item.TargetPageType);
            }
        }
    }
}
