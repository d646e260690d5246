/*
 * Code-behind for a WPF user control that shows the settings of one device. SetDeviceData chooses
 * by device type: each listed type wraps the device in a private context object and makes it the
 * control's DataContext. For SCALE it also builds a ScaleController, places that controller's view
 * in the ControllerGrid and exposes its action list for binding. ToggleActionList opens and closes
 * the actions flyout, and SetHeaderImageSource loads the header icon.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Valtabex.Core;
using Valtabex.Core.Enums;
using Valtabex.Core.Events;
using Valtabex.Core.Model;
using Valtabex.Message;
using Valtabex.Workbench.App.Language;
using MahApps.Metro.Controls;
using Workbench.Controllers;
using Workbench.Model;

namespace Workbench.Views.DeviceManager
{
    /// <summary>
    /// Interaction logic for DeviceSettingsView.xaml
    /// </summary>
    public partial class DeviceSettingsView : UserControl
    {
        public DeviceSettingsView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Bundles what the XAML bindings read: the device, a controller and the list of action
        /// buttons.
        /// </summary>
        private class DataContextObject
        {
            public Device DeviceData { get; set; }
            public IController Controller { get; set; }
            public ObservableCollection<ButtonModel> ActionList { get; set; }
        }
        /// <summary>
        /// Holds the current context; it stays null until SetDeviceData meets a listed device type.
        /// </summary>
        private DataContextObject dco = null;
        private DeviceType deviceType;
        
        private void ToggleActionList(object sender, RoutedEventArgs e)
        {
            var f = FindName("ActionsFlyout") as Flyout;
            // If the XAML defines no element of that name, the click does nothing.
            if (f == null) return;
            f.IsOpen = !f.IsOpen;
        }
        public void SetDeviceData(Device deviceData)
        {
            // deviceData must not be null, because its Type is read before anything else.
            this.deviceType = deviceData.Type;
            // The grid is looked up for every type but is used only in the SCALE case.
            var ctrlGrid = (Grid)FindName("ControllerGrid");
            switch( this.deviceType ) 
            {
                case DeviceType.ALERT:
                    dco = new DataContextObject();
                    dco.DeviceData = deviceData;
                    this.DataContext = dco;
                    break;
                case DeviceType.AUDIO:
                    dco = new DataContextObject();
                    dco.DeviceData = deviceData;
                    this.DataContext = dco;
                    break;
                case DeviceType.ACC:
                    dco = new DataContextObject();
                    dco.DeviceData = deviceData;
                    this.DataContext = dco;
                    break;
                case DeviceType.VIBRATIONMOTOR:
                    dco = new DataContextObject();
                    dco.DeviceData = deviceData;
                    this.DataContext = dco;
                    break;
                case DeviceType.LED:
                    dco = new DataContextObject();
                    dco.DeviceData = deviceData;
                    this.DataContext = dco;
                    break;
                case DeviceType.SCALE:
                    dco = new DataContextObject();
                    // The controller's View goes into the grid, and its ActionList is set on the
                    // context so the action buttons can bind to it.
                    var scale = new ScaleController();
                    ctrlGrid.Children.Add(scale.View);
                    dco.DeviceData = deviceData;
                    dco.ActionList = scale.ActionList;
                    this.DataContext = dco;
                    break;
                case DeviceType.BLA4:
                    dco = new DataContextObject();
                    dco.DeviceData = deviceData;
                    this.DataContext = dco;
                    break;
                case DeviceType.BLA3:
                    dco = new DataContextObject();
                    dco.DeviceData = deviceData;
                    this.DataContext = dco;
                    break;
                // Types not listed here keep the previous DataContext and dco unchanged.
                default:
                    break;
            };
        }
        private void SetHeaderImageSource(string src)
        {
            // A path that is not a valid URI makes the Uri constructor throw, and a missing
            // HeaderIcon element causes a null dereference.
            BitmapImage bi = new BitmapImage(new Uri(src,UriKind.RelativeOrAbsolute));
            (FindName("HeaderIcon") as Image).Source = bi;
        }
    }
}
