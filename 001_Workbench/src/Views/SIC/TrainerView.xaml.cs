using System;
using System.Windows.Controls;
using Workbench.Controllers.SIC;

namespace Workbench.Views.SIC
{
    /// <summary>The Info screen: the cards of InfoController.CardsView and the CLM / trainer log buttons.</summary>
    public partial class TrainerView : UserControl
    {
        public TrainerView(InfoController controller)
        {
            InitializeComponent();
            DataContext = controller ?? throw new ArgumentNullException(nameof(controller));
        }
    }
}
