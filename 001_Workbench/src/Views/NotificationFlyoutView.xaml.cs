using System.Windows.Controls;

namespace Workbench.Views
{
    /// <summary>A notification band of the main window (its DataContext is a NotificationModel).</summary>
    public partial class NotificationFlyoutView : UserControl
    {
        public NotificationFlyoutView()
        {
            InitializeComponent();
        }
    }
}
