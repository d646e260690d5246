using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Workbench.Controllers;
using Workbench.Core.Communication;

namespace Workbench.Views
{
    /// <summary>The Settings flyout: language, weight unit, COM port, the SIC licence and the online resources.</summary>
    public partial class SettingsView : UserControl
    {
        private readonly SettingsController _controller;

        public SettingsView(SettingsController controller)
        {
            _controller = controller ?? throw new ArgumentNullException(nameof(controller));
            InitializeComponent();
            DataContext = controller;
        }

        /// <summary>The list of COM ports is read again each time it opens (a USB adapter may have come or gone).</summary>
        private void OnPortDropDownOpened(object sender, EventArgs e)
        {
            // Only when the ports changed: a new list may clear the selection, and choosing a port reconnects.
            var shown = (PortComboBox.ItemsSource as IEnumerable<string>)?.ToList() ?? new List<string>();
            if (!shown.SequenceEqual(CoreManager.Instance.AvailablePorts))
            {
                BindingOperations.GetBindingExpression(PortComboBox, ItemsControl.ItemsSourceProperty)?.UpdateTarget();
            }
        }

        /// <summary>Registers a SIC licence (the licence dialog).</summary>
        private void OnRegisterClick(object sender, RoutedEventArgs e)
        {
            _controller.RegisterSic();
        }
    }
}
