/*
 * Holds the product summary that the main window shows: type, product number, serial and safe
 * working load, each as display text. UpdateModel reads the connected product through the
 * CoreManager singleton and then sets all four properties inside one synchronous
 * Dispatcher.Invoke, so change notifications are raised on the UI thread. ClearValues sets the
 * same four properties back to the localized "not available" text. The constructor calls
 * ClearValues, so the model can only be built while Application.Current is set.
 */
using System.Windows;
using Valtabex.Core.Extensions;
using Valtabex.Core.Features.Settings;
using Valtabex.Core.Model;
using Workbench.Core;
using Workbench.Core.Communication;
using Workbench.Enums;
using Workbench.Extensions;

namespace Workbench.Model
{
    public class WBMainWindowModel : BindableBase
    {
        private string _productType;
        /// <summary>
        /// The product type
        /// </summary>
        public string ProductType
        {
            get => _productType;
            set => SetProperty(ref _productType, value);
        }

        private string _productSerial;
        /// <summary>
        /// The hoist serial number
        /// </summary>
        public string ProductSerial
        {
            get => _productSerial;
            set => SetProperty(ref _productSerial, value);
        }

        private string _productSwl;
        /// <summary>
        /// The safe working load ( calculated by the weight unit )
        /// </summary>
        public string ProductSwl
        {
            get => _productSwl;
            set => SetProperty(ref _productSwl, value);
        }


        private string _productNumber;
        /// <summary>
        /// The product number of the hoist
        /// </summary>
        public string ProductNumber
        {
            get => _productNumber;
            set => SetProperty(ref _productNumber, value);
        }

        private string _wbMainWindowTitle;
        /// <summary>
        /// Title of the main window of the Workbench.
        /// </summary>
        public string WbMainWindowTitle
        {
            get => _wbMainWindowTitle;
            set => SetProperty(ref _wbMainWindowTitle, value);
        }

        /// <summary>
        /// Expression-bodied, so each access reads CoreManager.Instance.Product again and follows
        /// whichever product is current.
        /// </summary>
        private Product _product => CoreManager.Instance.Product;

        private ISettingsMpc _settingsMpcFeature;

        private ISettingsThirdGen _settingsThirdGenFeature;

        /// <summary>
        /// Localized once, when the model is created, so a later change of language does not update
        /// this text.
        /// </summary>
        private string _notAvailableString = TextLabel.NotAvailable.ToLocalString();

        public WBMainWindowModel()
        {
            // Application.Current must be non-null here, because ClearValues dereferences its
            // Dispatcher.
            ClearValues();
        }

        /// <summary>
        /// Resets the window values. To be used when we disconnect from device
        /// </summary>
        public void ClearValues()
        {
            // Invoke blocks the calling thread until the UI thread has run the assignments.
            Application.Current.Dispatcher.Invoke(() =>
            {
                ProductType = _notAvailableString;
                ProductNumber = _notAvailableString;
                ProductSerial = _notAvailableString;
                ProductSwl = _notAvailableString;
            });
        }

        /// <summary>
        /// Updates current model based on hoist settings. 
        /// </summary>
        internal void UpdateModel()
        {
            // Without a settings feature the method returns early and leaves the displayed values
            // as they were, for example "not available" after ClearValues.
            if (!_product.HasSettingsFeature())
            {
                GMLog.Error("No settings feature found in product");
                return;
            }

            // Fetched before the dispatcher call, so the lambda only assigns properties.
            ProductInfo productInfo = CoreManager.Instance.GetProductInfo();

            Application.Current.Dispatcher.Invoke(() =>
            {
                ProductNumber = productInfo.HoistProductNumber.ToString();

                var hoistSerialNumber = productInfo.HoistSerialNumber;
                // A serial of zero or less is shown as not available; a positive serial is
                // left-padded to 10 digits, so 12345 becomes "0000012345".
                if (hoistSerialNumber > 0)
                {
                    ProductSerial = hoistSerialNumber.ToString().PadLeft(10, '0');
                }
                else
                {
                    ProductSerial = _notAvailableString;
                }

                ProductType = CoreManager.Instance.ProductType.GetCustomAttributeDescription();
                ProductSwl = GetSwlText(_product);
            });

            // Logs the raw numbers, without the padding applied to the displayed serial.
            GMLog.Info($"Hoist has serial {productInfo.HoistSerialNumber} and product number {productInfo.HoistProductNumber}");
        }

        private string GetSwlText(Product product)
        {
            var weightSuffix = "kg";
            ushort swl = CoreManager.Instance.GetHoistSwlKg();

            if (Properties.Settings.Default.WeightUnit == Valtabex.Message.Enums.WeightUnit.SI_UNIT_LBS)
            {
                weightSuffix = "lbs";
                // The casts truncate and then round down to a multiple of ten: 250 kg gives
                // 551.155, which becomes 551 and then 550, shown as "550 lbs".
                swl = (ushort)(swl * 2.20462262);
                swl = (ushort)((swl / 10) * 10);
            }

            // In the default kilogram case the text is built as, for example, "250 kg".
            return $"{swl} {weightSuffix}";
        }
    }
}
