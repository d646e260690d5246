/*
 * Holds the values the hoist updates tab binds to. UpdateModel fills them from a connected
 * Product, CoreManager and a firmware repository, and ClearValues empties them. The scalar values
 * go through BindableBase.SetProperty. The two firmware lists are ObservableCollections that are
 * only cleared and refilled on the WPF dispatcher thread, since bound collections must change
 * there.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Valtabex.Core.Features.Scale;
using Valtabex.Core.Model;
using Workbench.Core;
using Workbench.Core.Communication;

namespace Workbench.Model
{
    /// <summary>What the hoist updates / configure tab shows: the hoist, whether it needs configuring or updating, its firmware.</summary>
    public class HoistUpdatesModel : BindableBase
    {
        private string _productType;
        private string _productNumber;
        private string _serialNumber;
        private bool _isConfigured;
        private bool _firmwareUpdatesPending;
        private bool _hasScale;
        /// <summary>
        /// Neither UpdateModel nor ClearValues writes this field, so the last choice stays after
        /// the values are cleared or reloaded.
        /// </summary>
        private bool _reducedSpeedSelected;

        public string ProductType { get => _productType; set => SetProperty(ref _productType, value); }
        public string ProductNumber { get => _productNumber; set => SetProperty(ref _productNumber, value); }
        public string SerialNumber { get => _serialNumber; set => SetProperty(ref _serialNumber, value); }
        public bool IsConfigured { get => _isConfigured; set => SetProperty(ref _isConfigured, value); }
        public bool FirmwareUpdatesPending { get => _firmwareUpdatesPending; set => SetProperty(ref _firmwareUpdatesPending, value); }
        public bool HasScale { get => _hasScale; set => SetProperty(ref _hasScale, value); }

        /// <summary>The reduced-speed option for the parameter file written by Configure / Upload settings.</summary>
        public bool ReducedSpeedSelected { get => _reducedSpeedSelected; set => SetProperty(ref _reducedSpeedSelected, value); }

        /// <summary>The firmware of each module of the hoist ("module: version").</summary>
        public ObservableCollection<string> CurrentFirmware { get; } = new ObservableCollection<string>();

        /// <summary>The firmware of the local repository ("platform: version").</summary>
        public ObservableCollection<string> AvailableFirmware { get; } = new ObservableCollection<string>();

        /// <summary>
        /// Reads the product's identity and state first, then builds both firmware lists as plain
        /// strings on the calling thread. Only the collection edits are handed to the dispatcher.
        /// When no Application exists, the ?. skips the edit and both lists keep their old entries.
        /// </summary>
        public void UpdateModel(Product product, FirmwareFileManager repository)
        {
            var info = product.GetProductInfo();
            // ProductType comes from CoreManager.Instance, not from the product passed in.
            ProductType = CoreManager.Instance.ProductType.ToString();
            // A missing product or serial number becomes null, not an empty string.
            ProductNumber = info.HoistProductNumber?.ToString();
            SerialNumber = info.HoistSerialNumber?.ToString();
            IsConfigured = product.IsConfigured();
            FirmwareUpdatesPending = CoreManager.Instance.AnyFirmwareUpdatesPending();
            HasScale = product.HasFeature<IScale>();

            // Each entry reads "<class name of the key>: <version>". A null version shows as "-",
            // so a key of class X without a version gives "X: -".
            var current = CoreManager.Instance.FirmwareVersions.Select(x => $"{x.Key.GetType().Name}: {x.Value?.ToString() ?? "-"}").ToList();
            // ToList runs both queries here, off the UI thread, before the dispatcher call.
            var available = repository.Files.Select(x => $"{x.Platform}: {x.Version}").ToList();
            // Invoke blocks until the UI thread has applied the edits, so the lists are complete
            // when UpdateModel returns.
            System.Windows.Application.Current?.Dispatcher.Invoke(() =>
            {
                // Clearing and refilling replaces each list outright, so no entry from an earlier
                // product remains.
                CurrentFirmware.Clear();
                current.ForEach(CurrentFirmware.Add);
                AvailableFirmware.Clear();
                available.ForEach(AvailableFirmware.Add);
            });
        }

        public void ClearValues()
        {
            // The chained assignments set all three texts to null, and the next line sets all
            // three flags to false.
            ProductType = ProductNumber = SerialNumber = null;
            IsConfigured = FirmwareUpdatesPending = HasScale = false;
            System.Windows.Application.Current?.Dispatcher.Invoke(() =>
            {
                CurrentFirmware.Clear();
                AvailableFirmware.Clear();
            });
        }
    }
}
