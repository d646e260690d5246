/*
 * Hosts the PTA view with the given PtaController as its data context, which is set before
 * InitializeComponent so bindings resolve against it.
 */
using System.Windows.Controls;
using Workbench.Controllers.PTA;

namespace Workbench.Views.PTA
{
    /// <summary>
    /// Interaction logic for PTAView.xaml
    /// </summary>
    public partial class PTAView : UserControl
    {
        public PTAView(PtaController ptaController)
        {
            DataContext = ptaController;
            this.InitializeComponent();
        }
    }
}
