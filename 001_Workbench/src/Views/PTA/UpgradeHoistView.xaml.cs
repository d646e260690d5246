using System.Windows.Controls;
using Workbench.Controllers.PTA;

namespace Workbench.Views.PTA
{
    /// <summary>
    /// Interaction logic for UpgradeHoistView.xaml
    /// </summary>
    public partial class UpgradeHoistView : UserControl
    {
        public UpgradeHoistView(UpgradeHoistController controller)
        {
            DataContext = controller;
            InitializeComponent();
        }
    }
}
