using System.Collections.ObjectModel;
using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using Workbench.Core;

namespace Workbench.Model.Device
{
    /// <summary>
    /// An element of the device manager's tree (the product, a device or a module) with the fields shown for it.
    /// </summary>
    public class CoreElementModel : BindableBase
    {
        public CoreElementModel(object coreObject)
        {
            Title = coreObject.GetTitle();
        }

        public CoreElementModel(Module module, DeviceType deviceType) : this(module)
        {
            DeviceType = deviceType;
        }

        public string Title { get; }

        /// <summary>The device the module belongs to.</summary>
        public DeviceType DeviceType { get; }

        public ObservableCollection<DataFieldModel> UIFields { get; } = new ObservableCollection<DataFieldModel>();
    }
}
