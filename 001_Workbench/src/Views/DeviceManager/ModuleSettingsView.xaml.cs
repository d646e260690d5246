/*
 * Shows and edits a module's settings in a grid. SetModuleData stops with an error flyout if the
 * module reports that communication is unavailable. Otherwise it reads every setting from the
 * device off the UI thread, then builds one SettingsPropertiesModel row per setting, with a
 * display key looked up by index in a table chosen by module type. It binds those rows, the module
 * and its firmware, bootloader and serial values through a DataContextObject. Editing a row marks
 * that one setting to be written and runs a product update, with the grid disabled and the
 * progress ring shown until it finishes. One ModuleSettingsProperty instance serves both the reads
 * and the writes.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Valtabex.Core.Enums;
using Valtabex.Core.Exception;
using Valtabex.Core.Model;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.SettingsHandler;
using Serilog;
using Workbench.Core.Communication;
using Workbench.Events;
using Workbench.Model.Device;

namespace Workbench.Views.DeviceManager
{
    /// <summary>
    /// Interaction logic for ModuleSettingsView.xaml
    /// </summary>
    public partial class ModuleSettingsView : UserControl
    {
        /// <summary>
        /// Shared by ReadSettingsData and ItemPropertyChanged: it is marked for reading or writing
        /// and then added to the module before each ProductHandler.Update.
        /// </summary>
        private readonly ModuleSettingsProperty settings = new ModuleSettingsProperty();
        /// <summary>
        /// Kept across SetModuleData calls; a property type absent from the new moduleData leaves
        /// the value from an earlier call in place.
        /// </summary>
        private ModuleProperties moduleProperties = new ModuleProperties();
        /// <summary>
        /// Rebuilt only for the module types the switch handles; for the other types it keeps the
        /// rows from an earlier call, or stays null on the first call.
        /// </summary>
        private ObservableCollection<SettingsPropertiesModel> settingsProperties;
        private DataContextObject dco;

        /// <summary>
        /// Index-to-key lookup tables, one per module family; only the one matching the current
        /// module type is created.
        /// </summary>
        private MotorSafetyProperties msp;
        private CommModuleProperties cmp;
        private AuxiliaryProperties ap;
        private HandControlProperties hcp;
        private HandControlV2Properties hc2p;

        /// <summary>
        /// Set before the read so that ReadSettingsData and ItemPropertyChanged find the same
        /// module on CoreManager.Instance.Product.
        /// </summary>
        private ModuleType moduleType;

        public ModuleSettingsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// async void, so callers cannot await completion; the view updates itself and reports
        /// through flyouts.
        /// </summary>
        public async void SetModuleData(Module moduleData)
        {
            //Do not proceed if communication is not availble
            foreach (IProperty property in moduleData.Properties)
            {
                // Returning here happens before moduleType or DataContext change, so the view
                // keeps showing whatever it held before.
                if (property.Type == global::Valtabex.Core.Enums.PropertyType.ExceptionMessage && property.Value == "CommunicationNotAvailable")
                {
                    NotificationFlyoutExtension.ShowNotificationFlyout("Communication is not available.", false, Workbench.Model.NotificationStatus.Error, new Enums.ButtonText[1]);

                    ProgressRing.Visibility = Visibility.Hidden;

                    return;
                }
            }

            moduleType = moduleData.Type;

            // Disabling the grid during the read keeps edits from triggering writes while values
            // are still being fetched.
            DataGrid.IsEnabled = false;
            ProgressRing.Visibility = Visibility.Visible;

            // The await resumes on the UI thread, so the controls and collections below are
            // touched on the dispatcher.
            await ReadSettingsData();

            DataGrid.IsEnabled = true;
            ProgressRing.Visibility = Visibility.Hidden;

            //Decide what to do based on the module type.
            switch (moduleType)
            {
                // The four motor cases are identical: they use MotorSafetyProperties, do not skip
                // null settings, and store the nested setting.Value.Value.
                case ModuleType.MotorSeat:
                    settingsProperties = new ObservableCollection<SettingsPropertiesModel>();
                    // Subscribed before any Add, so every row gets ItemPropertyChanged hooked; the
                    // object initializer sets Index, Key and Value before the row is added, so
                    // building rows triggers no writes.
                    settingsProperties.CollectionChanged += SettingsProperties_CollectionChanged;

                    msp = new MotorSafetyProperties();

                    // GetAll returns the values just filled in by ReadSettingsData.
                    foreach (Setting setting in settings.GetAll())
                    {
                        settingsProperties.Add(new SettingsPropertiesModel()
                        {
                            Index = setting.Index,
                            Key = msp[setting.Index],
                            Value = setting.Value.Value
                        });
                    }
                    break;

                case ModuleType.MotorBackrest:
                    settingsProperties = new ObservableCollection<SettingsPropertiesModel>();
                    settingsProperties.CollectionChanged += SettingsProperties_CollectionChanged;

                    msp = new MotorSafetyProperties();

                    foreach (Setting setting in settings.GetAll())
                    {
                        settingsProperties.Add(new SettingsPropertiesModel()
                        {
                            Index = setting.Index,
                            Key = msp[setting.Index],
                            Value = setting.Value.Value
                        });
                    }
                    break;

                case ModuleType.MotorFoots:
                    settingsProperties = new ObservableCollection<SettingsPropertiesModel>();
                    settingsProperties.CollectionChanged += SettingsProperties_CollectionChanged;

                    msp = new MotorSafetyProperties();

                    foreach (Setting setting in settings.GetAll())
                    {
                        settingsProperties.Add(new SettingsPropertiesModel()
                        {
                            Index = setting.Index,
                            Key = msp[setting.Index],
                            Value = setting.Value.Value
                        });
                    }
                    break;

                case ModuleType.MotorLifting:
                    settingsProperties = new ObservableCollection<SettingsPropertiesModel>();
                    settingsProperties.CollectionChanged += SettingsProperties_CollectionChanged;

                    msp = new MotorSafetyProperties();

                    foreach (Setting setting in settings.GetAll())
                    {
                        settingsProperties.Add(new SettingsPropertiesModel()
                        {
                            Index = setting.Index,
                            Key = msp[setting.Index],
                            Value = setting.Value.Value
                        });
                    }
                    break;

                case ModuleType.Auxiliary:
                    settingsProperties = new ObservableCollection<SettingsPropertiesModel>();
                    settingsProperties.CollectionChanged += SettingsProperties_CollectionChanged;

                    ap = new AuxiliaryProperties();

                    foreach (Setting setting in settings.GetAll())
                    {
                        settingsProperties.Add(new SettingsPropertiesModel()
                        {
                            Index = setting.Index,
                            Key = ap[setting.Index],
                            Value = setting.Value.Value
                        });
                    }
                    break;

                case ModuleType.Communication:
                    settingsProperties = new ObservableCollection<SettingsPropertiesModel>();
                    settingsProperties.CollectionChanged += SettingsProperties_CollectionChanged;

                    cmp = new CommModuleProperties();

                    foreach (Setting setting in settings.GetAll())
                    {
                        // In the Communication and HandControl cases, settings with no value are
                        // skipped, so they get no row, and the whole setting.Value is stored.
                        if (setting.Value is null) continue;

                        settingsProperties.Add(new SettingsPropertiesModel()
                        {
                            Index = setting.Index,
                            Key = cmp[setting.Index],
                            Value = setting.Value
                        });
                    }

                    break;

                case ModuleType.HandControl:
                    settingsProperties = new ObservableCollection<SettingsPropertiesModel>();
                    settingsProperties.CollectionChanged += SettingsProperties_CollectionChanged;

                    hcp = new HandControlProperties();

                    foreach (Setting setting in settings.GetAll())
                    {
                        if (setting.Value is null) continue;

                        settingsProperties.Add(new SettingsPropertiesModel()
                        {
                            Index = setting.Index,
                            Key = hcp[setting.Index],
                            Value = setting.Value
                        });
                    }

                    break;

                case ModuleType.HandControlV2:
                    settingsProperties = new ObservableCollection<SettingsPropertiesModel>();
                    settingsProperties.CollectionChanged += SettingsProperties_CollectionChanged;

                    hc2p = new HandControlV2Properties();

                    foreach (Setting setting in settings.GetAll())
                    {
                        if (setting.Value is null) continue;

                        settingsProperties.Add(new SettingsPropertiesModel()
                        {
                            Index = setting.Index,
                            Key = hc2p[setting.Index],
                            Value = setting.Value
                        });
                    }

                    break;

                // MotorHead, TransferSeat and unlisted types build no new rows.
                case ModuleType.MotorHead:
                    break;

                case ModuleType.TransferSeat:
                    break;

                default:
                    break;
            }

            // A new object is created each time, so assigning it to DataContext forces every
            // binding to refresh.
            dco = new DataContextObject();

            foreach (IProperty property in moduleData.Properties)
            {
                if (property.Type == PropertyType.FirmwareVersion)
                {
                    moduleProperties.FirmwareVersionType = property.Type;
                    moduleProperties.FirmwareVersionValue = property.Value;
                }
                else if (property.Type == PropertyType.BootloaderVersion)
                {
                    moduleProperties.BootloaderVersionType = property.Type;
                    moduleProperties.BootloaderVersionValue = property.Value;
                }
                else if (property.Type == PropertyType.ModuleSerial)
                {
                    moduleProperties.ModuleSerialType = property.Type;
                    // A null serial is shown as an empty string.
                    moduleProperties.ModuleSerialValue = property.Value ?? "";
                }
            }

            dco.ModuleProperties = moduleProperties;
            dco.ModuleData = moduleData;
            dco.settingsProperties = settingsProperties;

            // DataContextObject raises no change notifications, so DataContext is assigned only
            // after all its properties are filled.
            DataContext = dco;
        }

        /// <summary>
        /// Runs on a thread pool thread. It marks every setting for reading, attaches the settings,
        /// firmware, bootloader and serial properties to the module found by moduleType, and then
        /// runs ProductHandler.Update. WrongSettingException and SettingUnavailableException are
        /// only logged, so SetModuleData goes on to build rows from whatever the settings hold;
        /// other exception types are not caught here.
        /// </summary>
        private async Task ReadSettingsData()
        {
            await Task.Run(() =>
            {
                // Must come before AddProperty so that the update reads every setting rather than
                // only those previously marked.
                settings.SetAllToBeRead();

                //Use the settings handler and the module to read the setting values.
                CoreManager.Instance.Product.FindModule(moduleType).AddProperty(settings);

                //Add the firmware version property, so we can update it as well
                CoreManager.Instance.Product.FindModule(moduleType).AddProperty(new FirmwareVersionProperty());

                CoreManager.Instance.Product.FindModule(moduleType).AddProperty(new BootloaderVersionProperty());

                CoreManager.Instance.Product.FindModule(moduleType).AddProperty(new ModuleSerialProperty());
                //Update of the product triggers two events
                //One that updates the product property (since an update was made to products properties)
                //One that updates the settings values of the modules

                try
                {
                    CoreManager.Instance.ProductHandler.Update(CoreManager.Instance.Product, true);
                }
                catch (WrongSettingException wse)
                {
                    Log.Logger.Error($"ModuleSettingsView: ReadSettingsData() threw exception '" + wse.Message + "'.");
                }
                catch (SettingUnavailableException sue)
                {
                    Log.Logger.Error($"ModuleSettingsView: ReadSettingsData() threw exception '" + sue.Message + "'.");
                }
            });
        }

        /// <summary>
        /// Hooks ItemPropertyChanged on added rows and unhooks it from removed ones; each item must
        /// implement INotifyPropertyChanged, or the cast throws.
        /// </summary>
        private void SettingsProperties_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Object item in e.NewItems)
                {
                    ((INotifyPropertyChanged)item).PropertyChanged += ItemPropertyChanged;
                }
            }
            if (e.OldItems != null)
            {
                foreach (Object item in e.OldItems)
                {
                    ((INotifyPropertyChanged)item).PropertyChanged -= ItemPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Runs for a change to any property of a row, since e.PropertyName is not checked. It
        /// records that row's Index and Value.Value for writing, attaches the settings to the
        /// module and awaits UpdateProduct. On any exception it logs the error, re-enables the grid
        /// and shows an error flyout; otherwise it shows the success flyout.
        /// </summary>
        private async void ItemPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            //Add the setting that has changed, so we can let the settings handler know which setting to update.
            settings.SetToBeWritten((sender as SettingsPropertiesModel).Index, (sender as SettingsPropertiesModel).Value.Value);

            //Need to use the settings handler to update the product, first input the settings into the current module of the product
            CoreManager.Instance.Product.FindModule(moduleType).AddProperty(settings);

            // The grid stays disabled while the update runs, so no further edits start overlapping
            // writes.
            DataGrid.IsEnabled = false;
            ProgressRing.Visibility = Visibility.Visible;

            try
            {
                await UpdateProduct();
            }
            catch (System.Exception ex)
            {
                Log.Logger.Error($"ModuleSettingsView: ItemPropertyChanged() threw exception '" + ex.Message + "'.");

                // The UI is restored inside the catch, and the return keeps the success flyout
                // from showing.
                DataGrid.IsEnabled = true;
                ProgressRing.Visibility = Visibility.Hidden;

                NotificationFlyoutExtension.ShowNotificationFlyout("Setting could not be updated.", false, Workbench.Model.NotificationStatus.Error, new Enums.ButtonText[1]);

                return;
            }

            DataGrid.IsEnabled = true;
            ProgressRing.Visibility = Visibility.Hidden;

            NotificationFlyoutExtension.ShowNotificationFlyout(Enums.NotificationMessage.UpdatedSetting, false, Workbench.Model.NotificationStatus.Success, new Enums.ButtonText[1]);
        }

        /// <summary>
        /// Update the product
        /// </summary>
        private async Task UpdateProduct()
        {
            // Runs Update off the UI thread; an exception faults the returned task and reaches the
            // catch in ItemPropertyChanged through the await.
            await Task.Run(() =>
            {
                CoreManager.Instance.ProductHandler.Update(CoreManager.Instance.Product, true);
            });
        }

        /// <summary>
        /// Plain holder for the bindings, with no change notification; SetModuleData replaces it as
        /// a whole rather than editing it.
        /// </summary>
        private class DataContextObject
        {
            public Module ModuleData { get; set; }
            public ModuleProperties ModuleProperties { get; set; }
            public ObservableCollection<SettingsPropertiesModel> settingsProperties { get; set; }
        }
    }
}
