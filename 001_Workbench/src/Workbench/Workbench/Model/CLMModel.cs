/*
 * Presents a connected product's data as four dashboard widgets. Their fields start as a localized
 * not-available text and are filled in from product property update events. CreateWidgets builds
 * every widget and field once. Afterwards Handle receives property lists, and SetProperties writes
 * each property's display string into the field whose key has the same name as the property type.
 * Week statistics and date-time properties also go to dedicated setters. One _lock object
 * serializes Handle calls and guards WPF's cross-thread access to the general-info feature icons,
 * and the Clear methods return the widgets to their placeholder state.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using Valtabex.Core.Model.Properties;
using Serilog;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Data;
using Workbench.Controllers.SIC;
using Workbench.Core.Communication;
using Workbench.Enums;
using Workbench.Events;
using Workbench.Extensions;
using Workbench.Model.Device;

namespace Workbench.Model
{
    public class CLMModel : IListener<ProductPropertyUpdateEventArgs>
    {
        /// <summary>
        /// The four widgets are assigned only in CreateWidgets, so GetWidgets hands out the same
        /// instances on every call.
        /// </summary>
        private Widget _generalInfo;
        private Widget _statistics;
        private Widget _liftStatistics;
        private Widget _dateTime;

        private readonly CLMController _clmController;
        /// <summary>
        /// Shared by Handle and by WPF's collection synchronization for the general-info feature
        /// icons; code that changes TitleFeatures off the UI thread is expected to hold this same
        /// lock.
        /// </summary>
        private readonly object _lock = new object();
        /// <summary>
        /// Resolved once at construction, so the placeholder stays in the language active at that
        /// moment; ClearProperties writes this same string back.
        /// </summary>
        private readonly string _notAvailableString = TextLabel.NotAvailable.ToLocalString();
        /// <summary>
        /// These labels act as field keys in the statistics widget, and the lifts-per-week setters
        /// find their fields by comparing against them.
        /// </summary>
        private TextLabel _averageLiftsPerWeekLabel = TextLabel.AverageLiftsPerWeek;
        private TextLabel _totalLiftsPerWeekLabel = TextLabel.TotalLiftsPerWeek;
        /// <summary>
        /// Column captions for the lift-statistics header row, also fixed to the language active at
        /// construction.
        /// </summary>
        private string _sinceLastReset = TextLabel.SinceLastReset.ToLocalString();
        private string _lifeSpan = TextLabel.LifeSpan.ToLocalString();

        /// <summary>
        /// WPF pack URI prefix for icon resources in the application assembly; each widget appends
        /// its own icon file name.
        /// </summary>
        private string _iconPath = "pack://application:,,,/Resources/Icons/WidgetIcons/";

        public CLMModel(CLMController controller)
        {
            // Must be set before CreateWidgets, because the widget buttons read the controller's
            // ButtonCommand.
            _clmController = controller;
            CreateWidgets();

            // Needs CreateWidgets to have run, since _generalInfo is null before it. From here on,
            // WPF takes _lock whenever a binding reads TitleFeatures, so the feature icons can be
            // changed from a background thread.
            BindingOperations.EnableCollectionSynchronization(_generalInfo.TitleFeatures, _lock);
        }

        private void CreateWidgets()
        {
            // Every keyed field starts with the not-available text. The hoist id row carries its
            // own button, which, like the two title buttons below, runs the controller's single
            // ButtonCommand.
            _generalInfo = new Widget()
            {
                TitleIcon = _iconPath + "General-Info.png",
                Title = WidgetTitle.GeneralInfo,
                TitlePanelWidth = 400,
                UIFields = new ObservableCollection<DataFieldModel>()
                {
                    new DataFieldModel(){ Key = PropertyType.ProductName, Value = _notAvailableString },
                    new DataFieldModel(){ Key = PropertyType.SerialNumber, Value = _notAvailableString},
                    new DataFieldModel(){ Key = PropertyType.SwVersion, Value = _notAvailableString},
                    new DataFieldModel(){ Key = PropertyType.HoistId, Value = _notAvailableString,
                        Button = new ButtonModel(){
                            Text = ButtonText.SetHoistId,
                            Tooltip = TooltipText.SetHoistIdTooltip,
                            Command = _clmController.ButtonCommand
                        }
                    }
                },
                FirstColumnWidth = 180,
                SecondColumnWidth = 280
            };

            // Each row shows a since-reset value in the first value column and a lifetime value in
            // the second. SetProperties fills Value from a property matching Key and SecondValue
            // from one matching SecondKey. The first row has no keys and only holds the localized
            // column captions, so updates and clears pass over it.
            _liftStatistics = new Widget()
            {
                TitleIcon = _iconPath + "Lift-Log.png",
                Title = WidgetTitle.LiftStatistics,
                TitlePanelWidth = 400,
                UIFields = new ObservableCollection<DataFieldModel>
                {
                    new DataFieldModel{ Value = _sinceLastReset, SecondValue = _lifeSpan},
                    new DataFieldModel
                    {
                        Key = PropertyType.TotalLifts,
                        Value = _notAvailableString,
                        SecondKey = PropertyType.LifetimeTotalLifts,
                        SecondValue = _notAvailableString
                    },
                    new DataFieldModel
                    {
                        Key = PropertyType.TotalLiftTime,
                        Value = _notAvailableString,
                        SecondKey = PropertyType.LifetimeTotalLiftTime,
                        SecondValue = _notAvailableString
                    },
                    new DataFieldModel
                    {
                        Key = PropertyType.TotalLiftDistance,
                        Value = _notAvailableString,
                        SecondKey = PropertyType.LifetimeTotalLiftDistance,
                        SecondValue = _notAvailableString
                    },
                    new DataFieldModel
                    {
                        Key = PropertyType.MaxStressValue,
                        Value = _notAvailableString,
                        SecondKey = PropertyType.LifetimeMaxStressValue,
                        SecondValue = _notAvailableString
                    }

                },
                FirstColumnWidth = 210,
                SecondColumnWidth = 150,
                ThirdColumnWidth = 100
            };

            // Mixes property-type keys, filled by SetProperties, with the two TextLabel keys,
            // filled by SetCompositeProperty from a week-statistics property.
            _statistics = new Widget()
            {
                TitleIcon = _iconPath + "Statistics.png",
                Title = WidgetTitle.Statistics,
                TitlePanelWidth = 370,
                UIFields = new ObservableCollection<DataFieldModel>
                {
                    new DataFieldModel
                    {
                        Key = PropertyType.LetsperDay,
                        Value = _notAvailableString
                    },
                    new DataFieldModel
                    {
                        Key = _totalLiftsPerWeekLabel,
                        Value = _notAvailableString,
                    },
                    new DataFieldModel
                    {
                        Key = _averageLiftsPerWeekLabel,
                        Value = _notAvailableString,
                    },
                    new DataFieldModel
                    {
                        Key = PropertyType.DblPoleLetsFirstLetIn,
                        Value = _notAvailableString,
                    },
                },
                FirstColumnWidth = 220,
                SecondColumnWidth = 150,
                TitleButton = new ButtonModel()
                {
                    Text = ButtonText.ResetStatistics,
                    Tooltip = TooltipText.ResetStatisticsTooltip,
                    Command = _clmController.ButtonCommand
                }
            };

            // The local-time row starts with an empty KeyAddon; SetUTCDateTimeProperty later puts
            // the UTC offset text there and writes the converted time into Value.
            _dateTime = new Widget()
            {
                TitleIcon = _iconPath + "Hoist-Time.png",
                Title = WidgetTitle.HoistTime,
                TitlePanelWidth = 370,
                UIFields = new ObservableCollection<DataFieldModel>
                {
                    new DataFieldModel
                    {
                        Key = CLMPropertyType.LocalDateTime,
                        KeyAddon = string.Empty,
                        Value = _notAvailableString
                    },
                    new DataFieldModel
                    {
                        Key = PropertyType.DateTime,
                        Value = _notAvailableString
                    }
                },
                FirstColumnWidth = 170,
                SecondColumnWidth = 200,
                TitleButton = new ButtonModel()
                {
                    Text = ButtonText.UpdateTime,
                    Tooltip = TooltipText.UpdateTimeTooltip,
                    Command = _clmController.ButtonCommand
                }
            };
        }

        internal void SetTotalLiftsLastWeek(int lifts)
        {
            // CreateWidgets adds one field keyed by this label. The count is written as plain
            // decimal text, so 42 lifts shows as 42.
            _statistics.UIFields.FirstOrDefault(x => (TextLabel)x.Key == _totalLiftsPerWeekLabel).Value = $"{lifts}";
        }

        internal void SetAverageLiftsPerWeek(int lifts)
        {
            // Same lookup as SetTotalLiftsLastWeek, keyed by the average label instead.
            _statistics.UIFields.FirstOrDefault(x => (TextLabel)x.Key == _averageLiftsPerWeekLabel).Value = $"{lifts}";
        }

        public ObservableCollection<Widget> GetWidgets()
        {
            // A new collection is built on each call, but it holds the same four widget instances
            // in this order; adding or removing items in it does not change the model.
            return new ObservableCollection<Widget>
            {
                _generalInfo,
                _statistics,
                _liftStatistics,
                _dateTime
            };
        }

        private void SetCompositeProperty(IProperty property)
        {
            // Only week statistics are handled here. Any other composite property has no effect in
            // this method and still goes through the name matching in SetProperties.
            if (property is WeekStatisticsProperty)
            {
                SetAverageLiftsPerWeek(((WeekStatisticsProperty)property).AverageLiftsPerWeek);
                SetTotalLiftsLastWeek(((WeekStatisticsProperty)property).TotalLiftsLastWeek);
            }
        }

        /// <summary>
        /// Specific behaviour for handling DateTimeProperty
        /// </summary>
        private void SetUTCDateTimeProperty(IProperty property)
        {
            // The device time is treated as UTC and converted to the PC's local zone; for example,
            // 10:00 UTC becomes 12:00 on a machine at UTC+2.
            var adjustedTime =
                TimeZoneInfo.ConvertTimeFromUtc(((DateTimeProperty) property).AdjustedDateTime,
                    TimeZoneInfo.Local);

            _dateTime.UIFields
                .FirstOrDefault(x => (CLMPropertyType) x.Key == CLMPropertyType.LocalDateTime)
                .Value = adjustedTime.ToString("yyyy-MM-dd HH:mm:ss");

            // The offset is taken for the converted time itself, so any daylight saving in effect
            // at that moment is included.
            TimeSpan timeUTCOffset = System.TimeZone.CurrentTimeZone.GetUtcOffset(adjustedTime);
            string timeUTCOffsetString = "";

            // TimeSpan text already carries a leading minus for negative offsets, so six
            // characters keep the sign plus hh:mm. Positive offsets get an explicit plus and take
            // five characters. For example, -05:00:00 becomes UTC -05:00, and 02:00:00 becomes UTC
            // +02:00.
            if (timeUTCOffset.Hours.ToString().Contains("-"))
            {
                // Negative value contains the sign UTC -
                timeUTCOffsetString = "UTC " + timeUTCOffset.ToString().Substring(0, 6);
            }
            else
            {
                timeUTCOffsetString = "UTC +" + timeUTCOffset.ToString().Substring(0, 5);
            }

            // The offset is shown next to the field's label rather than inside its value.
            _dateTime.UIFields
                .FirstOrDefault(x => (CLMPropertyType) x.Key == CLMPropertyType.LocalDateTime)
                .KeyAddon = timeUTCOffsetString;
        }

        private void SetProperties(System.Collections.Generic.List<IProperty> properties)
        {
            // Every property is checked against every widget. Because of this nesting, composite
            // and date-time properties are applied again on each widget pass, writing the same
            // result each time.
            foreach (var widget in GetWidgets())
            {
                foreach (var property in properties)
                {
                    if (property.IsCompositeProperty())
                    {
                        SetCompositeProperty(property);
                    }

                    var value = string.Empty;

                    // ProductName is taken from the core manager's formatted product label rather
                    // than the property's value, and an empty HoistId becomes a single space
                    // instead of empty text.
                    if (property.Type == PropertyType.ProductName)
                    {
                        // Use Dictionary lookup for ProductName, fixes issue 3873
                        value = CoreManager.Instance.GetFormattedProductLabel();

                    }
                    else if (property.Type == PropertyType.HoistId)
                    {
                        // Special case for ClmProperties. Issue 5819
                        if (property.Value == string.Empty)
                            value = " ";
                        else
                            value = property.GetPropertyValueAsString();
                    }
                    else
                    {
                        value = property.GetPropertyValueAsString();
                    }

                    // Empty text is only logged; it is still written to any matching field, so the
                    // field shows blank instead of keeping its previous value.
                    if (string.IsNullOrEmpty(value))
                    {
                        Log.Logger.Warning($"CLMModel: SetProperties() {property.Type} is null or empty.");
                    }

                    if (widget.UIFields.Any(x => x.Key != null))
                    {
                        // If featureflag is off, ProductName is null
                        var dataFieldModels = widget.UIFields.Where(x => x.Key != null);

                        // Keys are compared by name, whatever enum they come from, so a property
                        // matches any field whose key has the same name as its type; a field keyed
                        // PropertyType.TotalLifts takes a TotalLifts property.
                        dataFieldModels = dataFieldModels.Where(x => x.Key.ToString() == property.Type.ToString());

                        // A date-time property also updates the local-time row, whose key differs
                        // from the property type; the plain DateTime row is still filled below by
                        // name.
                        if (property is DateTimeProperty)
                        {
                            SetUTCDateTimeProperty(property);
                        }
                        // Only the first field with a matching key is updated; a property with no
                        // matching field in this widget is ignored here.
                        if (dataFieldModels.Count() > 0)
                        {
                            dataFieldModels.FirstOrDefault().Value = value;
                        }

                        // The same property is also checked against second keys, so in the
                        // lift-statistics widget a LifetimeTotalLifts property lands in the
                        // lifetime column of the TotalLifts row.
                        if (widget.UIFields.Any(x => x.SecondKey != null))
                        {
                            dataFieldModels = widget.UIFields.Where(x => x.SecondKey != null);

                            dataFieldModels = dataFieldModels.Where(x => x.SecondKey.ToString() == property.Type.ToString());

                            if (dataFieldModels.Count() > 0)
                            {
                                dataFieldModels.FirstOrDefault().SecondValue = value;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Used for language change to update (after language change it finds the app language).
        /// </summary>
        internal void UpdateWidgets()
        {
            foreach (var widget in GetWidgets())
            {
                foreach (var uiField in widget.UIFields)
                {
                    if (uiField.Key != null)
                    {
                        // Assigning each key to itself changes no data; it only runs the Key
                        // setter once more for every keyed field.
                        uiField.Key = uiField.Key;
                    }
                }
            }
        }

        internal void ClearProperties()
        {
            foreach (var widget in GetWidgets())
            {
                foreach (var uiField in widget.UIFields)
                {
                    if (uiField.Key != null)
                    {
                        // Keyed fields go back to the placeholder, and a second value is reset
                        // only where one exists. The keyless caption row and the UTC offset in
                        // KeyAddon are left as they are.
                        uiField.Value = _notAvailableString;
                        if (uiField.SecondValue != null)
                        {
                            uiField.SecondValue = _notAvailableString;
                        }
                    }
                }
            }
        }

        public void Handle(ProductPropertyUpdateEventArgs message)
        {
            // Serializes concurrent update messages and shares the lock used for TitleFeatures, so
            // one property list is applied at a time.
            lock (_lock)
            {
                SetProperties(message.Properties);
            }
        }

        internal void AddProductPhoto(ProductType type)
        {
            // Stores the resource name from GetProductPhoto, which is null for product types it
            // does not list, leaving no photo.
            _generalInfo.TitlePhoto = type.GetProductPhoto();
        }

        internal void AddProductFeatures(System.Collections.Generic.List<IDevice> devices)
        {
            foreach (var dev in devices)
            {
                // Icons are appended without removing duplicates, and device types without an icon
                // add a null entry; to replace the set, ClearProductFeatures has to run first.
                _generalInfo.TitleFeatures.Add(dev.Type.GetDeviceIcon());
            }
        }

        internal void ClearProductPhoto()
        {
            if (_generalInfo.TitlePhoto != null)
            {
                _generalInfo.TitlePhoto = null;
            }
        }

        internal void ClearProductFeatures()
        {
            if (_generalInfo.TitleFeatures != null)
            {
                _generalInfo.TitleFeatures.Clear();
            }
        }
    }
}
