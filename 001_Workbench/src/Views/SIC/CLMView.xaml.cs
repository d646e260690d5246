/*
 * Shows the CLM screen; the constructor sets the given controller as data context before
 * InitializeComponent, so the XAML bindings resolve against it.
 */
using System.Windows;
using System.Windows.Controls;
using Workbench.Controllers.SIC;
using Workbench.Views.SIC.Dialogs;

namespace Workbench.Views.SIC {
    /// <summary>
    /// Interaction logic for CLMView.xaml
    /// </summary>
    public partial class CLMView : UserControl {
        public CLMView(CLMController controller) {
            DataContext = controller;
            InitializeComponent();
        }
    }
}
