using System;
using System.Windows.Controls;
using Workbench.Controllers;

namespace Workbench.Views.FirmwareUpdate
{
    /// <summary>The hoist updates / configure tab: configure, write/read settings, calibrate the scale, update the firmware.</summary>
    public partial class HoistUpdatesView : UserControl
    {
        public HoistUpdatesView(HoistUpdatesController controller)
        {
            InitializeComponent();
            DataContext = controller ?? throw new ArgumentNullException(nameof(controller));
        }
    }
}
