/*
 * Turns the core manager's current product into a flat list of view models and switches the shown
 * model by title. Modules are grouped into a leader-hoist device and a follower-hoist device. Each
 * group gets a device model followed by one model per module, and each module model carries a
 * firmware version field; a product model comes last. The firmware upload command asks for a hex
 * file, registers it for the module's type, awaits the upload and, on success, rebuilds the
 * firmware field and raises a dialog event. Update and each product property update message
 * rebuild the whole list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Threading;
using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using Valtabex.Core.Model.Properties;
using MahApps.Metro.Controls;
using Workbench.Commands;
using Workbench.Core;
using Workbench.Core.Communication;
using Workbench.Events;
using Workbench.Model;
using Workbench.Model.Device;
using Workbench.Views;

namespace Workbench.Controllers
{
    public class DeviceManagerController : BindableBase, IController, IListener<ProductPropertyUpdateEventArgs>
    {
        private readonly CoreManager             _coreManager;
        /// <summary>
        /// Flat list in build order (device, its modules, next device, then the product); lookups
        /// match on Title and take the first match.
        /// </summary>
        private readonly List<CoreElementModel>  models = new List<CoreElementModel>();
        private          IDispatcherWrapper      _dispatcher;
        private          System.Windows.Controls.UserControl _view;
        private          CoreElementModel        _currentModel;
        private          ObservableCollection<Product>        _products;
        private          string                  _fallbackVisibility;
        
        public  ICommand ChangeItemCommand            { get; set; }
        public  ICommand UploadFirmwareCommand        { get; set; }
        public  ICommand RefreshCommand               { get; }
        public  Enums.ViewHeader Header               => Enums.ViewHeader.DeviceManagerHeader;

        public System.Windows.Controls.UserControl View
        {
            get => _view;
            set => SetProperty(ref _view, value);
        }

        public CoreElementModel CurrentModel
        {
            get => _currentModel;
            set => SetProperty(ref _currentModel, value);
        }

        public ObservableCollection<Product> Products    
        {
            get => _products;
            set => SetProperty(ref _products, value);   
        }
        public  ObservableCollection<ButtonModel> PrimaryCommands { get; set; }

        public DeviceManagerController()
        {
            ChangeItemCommand     = new RelayCommand<object>(ShowView);
            // The lambda awaits the upload so that the success check and field refresh run after
            // the upload has finished.
            UploadFirmwareCommand = new RelayCommand<object>(async o => await HandleUploadFirmwareCommandAsync(o));
            FallbackVisibility    = "Visible";
            View                  = new DeviceManagerView(this);

            _coreManager          = CoreManager.Instance;
            _dispatcher           = new DispatcherWrapper();
        }

        public string FallbackVisibility
        {
            get => _fallbackVisibility;
            set => SetProperty(ref _fallbackVisibility, value);
        }

        /// <summary>
        /// Clears the fields of the listed model whose title matches CurrentModel, and of
        /// CurrentModel itself. It then adds one firmware field to CurrentModel, looked up by the
        /// uploaded module's type.
        /// </summary>
        private void RefreshUiFields(Module updatedModule)
        {
            // idx is -1 when nothing is selected or the title is not in the list, and then only
            // CurrentModel is cleared.
            var idx = CurrentModel == null ? -1 : models.FindIndex(x => x.Title == CurrentModel.Title);
            if (idx >= 0) models[idx]?.UIFields.Clear();
            CurrentModel?.UIFields.Clear();
            AddModuleFields(CurrentModel, updatedModule);
        }

        private void Clear()
        {
            // Both collections are emptied through the dispatcher at Background priority, not
            // directly on the calling thread.
            _dispatcher.Invoke(DispatcherPriority.Background, () =>
            {
                models?.Clear();
                Products?.Clear();
            });
        }

        /// <summary>
        /// Rebuilds from scratch on every call. When the core manager has no product, the lists are
        /// left empty.
        /// </summary>
        private void DisplayProduct()
        {
            Clear();
            if (_coreManager.Product != null)
            {
                // Replaces the collection instead of filling the old one, so Products always holds
                // exactly the one current product.
                Products = new ObservableCollection<Product>(new List<Product> { (Product)_coreManager.Product });
                
                // The devices: the leader hoist and (twin) the follower hoist, each with its modules.
                foreach (var device in _coreManager.Product.Modules.GroupBy(m => m.GetHoistRole() == HoistRole.LeaderHoist ? DeviceType.MasterHoist : DeviceType.SlaveHoist))
                {
                    // One model per group key, placed before that group's module models.
                    var dc = new CoreElementModel(device.Key);
                    models.Add(dc);

                    foreach (var module in device)
                    {
                        var mc = new CoreElementModel(module, device.Key);
                        AddModuleFields(mc, module);
                        models.Add(mc);
                    }
                }

                var productModel = new CoreElementModel(_coreManager.Product);
                models.Add(productModel);
            }
        }

        private void AddModuleFields(CoreElementModel model, Module module)
        {
            // By type: after an upload the product may be identified again (CoreManager.UploadFirmwareAsync).
            var version = _coreManager.FirmwareVersions.FirstOrDefault(x => x.Key.GetModuleType() == module.GetModuleType()).Value;
            model?.UIFields.Add(new DataFieldModel { Key = PropertyType.FirmwareVersion, Value = version?.ToString() ?? "-" });
        }

        private void ShowView(object obj)
        {
            // When no model has this title, CurrentModel becomes null.
            var title       = obj.GetTitle();
            var selectedVm  = models.FirstOrDefault(x => x.Title == title);
            CurrentModel    = selectedVm;
        }

        private async Task HandleUploadFirmwareCommandAsync(object obj)
        {
            // Any parameter that is not a Module is ignored.
            if (!(obj is Module)) return;

            var module = obj as Module;
            // CreateDirectory makes the firmware folder if it is missing and returns it.
            // FilterIndex is 1-based, so 2 preselects "All files".
            var ofd = new OpenFileDialog
            {
                InitialDirectory = Directory.CreateDirectory(HexFileManager.FirmwareDirectory).FullName,
                Filter = "hex files (*.hex)|*.hex|All files (*.*)|*.*",
                FilterIndex = 2,
                RestoreDirectory = true
            };

            // Cancelling the dialog leaves the core manager and the fields unchanged.
            if (ofd.ShowDialog() != DialogResult.OK) return;
            _coreManager.AddFirmwareProperty(ofd.FileName, module.GetModuleType());
            var task = _coreManager.UploadFirmwareAsync(module);
            await task;
            // The refresh and the success dialog run only after the upload task has run to
            // completion; a faulted upload does not reach them.
            if (task.Status == TaskStatus.RanToCompletion)
            {
                RefreshUiFields(module);
                InvokeDialogEvent("Uploaded firmware successfully", ":)", DialogType.Message);
            }
        }

        private void InvokeDialogEvent(string title, string message, DialogType type)
        {
            WBMainWindowController.Instance.EventAggregator.SendMessage(new DialogEventArgs(title, message, type));
        }

        public HamburgerMenuGlyphItem GetGlyphItem()
        {
            var gi = new HamburgerMenuGlyphItem
            {
                Glyph       = "\uED5D",
                Label       = Header.ToString().ToUpper(),
                Tag         = GetType().Name,
                TargetPageType = GetType()
            };
            return gi;
        }

        public void StartPolling()
        {
        }

        public void StopPolling()
        {
        }

        public void Update()
        {
            DisplayProduct();
        }

        private void SetProperties(List<Valtabex.Core.Model.Properties.IProperty> properties)
        {
            DisplayProduct();
        }
        /// <summary>
        /// Every update message triggers a full rebuild through DisplayProduct.
        /// </summary>
        public void Handle(ProductPropertyUpdateEventArgs message)
        {
            SetProperties(message.Properties);
        }
    }
}
