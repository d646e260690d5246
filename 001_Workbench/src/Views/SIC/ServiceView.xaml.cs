using System;
using System.Windows.Controls;
using Workbench.Controllers.SIC;

namespace Workbench.Views.SIC
{
    /// <summary>The Service screen: the cards of ServiceController.CardsView and its primary commands.</summary>
    public partial class ServiceView : UserControl
    {
        public ServiceView(ServiceController controller)
        {
            InitializeComponent();
            DataContext = controller ?? throw new ArgumentNullException(nameof(controller));
        }
    }
}
