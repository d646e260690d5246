using System.Windows;
using System.Windows.Controls;
using Workbench.Controllers;

namespace Workbench.Views
{
    /// <summary>
    /// The device manager: the identified product with its modules, the fields of the chosen one, and the firmware upload.
    /// </summary>
    public partial class DeviceManagerView : UserControl
    {
        private readonly DeviceManagerController _controller;

        public DeviceManagerView(DeviceManagerController controller)
        {
            _controller = controller;
            DataContext = controller;
            InitializeComponent();
        }

        private void ProductTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (e.NewValue != null)
            {
                _controller.ChangeItemCommand.Execute(e.NewValue);
            }
        }

        private void Refresh_Click(object sender, RoutedEventArgs e)
        {
            _controller.Update();
        }
    }
}
