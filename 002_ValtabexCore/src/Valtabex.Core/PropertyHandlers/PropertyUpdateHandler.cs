/*
 * Works out which properties of a product, its modules and its devices still need to be read or
 * written, and runs the matching handler for each while reporting progress through an event.
 * UpdateProperties first scans module, device and product properties against three lookup tables,
 * each mapping a property type and a set of applicable module, device or product types to a
 * handler instance. Collecting everything up front fixes the total step count before any handler
 * runs. The pending updates then run in a fixed order, modules first, devices second, product
 * last, each through ExecutePropertyUpdate, which relays the handler's own step progress and
 * raises one final event per property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valtabex.Core.ClmLogHandler;
using Valtabex.Core.DateTimeHandler;
using Valtabex.Core.Enums;
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Exceptions;
using Valtabex.Core.HoistIdHandler;
using Valtabex.Core.Model;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Core.ProductNumberHandler;
using Valtabex.Core.ProductSerialHandler;
using Valtabex.Core.PropertyHandlers.DevicePropertyHandlers;
using Valtabex.Core.PropertyHandlers.ModulePropertyHandlers;
using Valtabex.Core.PropertyHandlers.ProductPropertyHandlers;
using Valtabex.Core.ServiceDatesHandler;
using Valtabex.Core.WeekStatisticsHandler;
using Valtabex.Core.FirmwareHandler;
using Valtabex.Core.CountersHandler;
using Valtabex.Core.SettingsHandler;
using Valtabex.Core.ValtabexCoreLog;
using Valtabex.Core.Handlers.WiFiHandlers.DnsIpAddress1Handler;
using Valtabex.Core.Handlers.WiFiHandlers.DnsIpAddress2Handler;
using Valtabex.Core.Handlers.WiFiHandlers.DnsModeHandler;
using Valtabex.Core.Handlers.WiFiHandlers.EapMethodHandler;
using Valtabex.Core.Handlers.WiFiHandlers.EapPasswordHandler;
using Valtabex.Core.Handlers.WiFiHandlers.EapUserNameHandler;
using Valtabex.Core.Handlers.WiFiHandlers.GatewayHandler;
using Valtabex.Core.Handlers.WiFiHandlers.HostIpAddressHandler;
using Valtabex.Core.Handlers.WiFiHandlers.HostPortHandler;
using Valtabex.Core.Handlers.WiFiHandlers.HostUrlHandler;
using Valtabex.Core.Handlers.WiFiHandlers.MacAddressHandler;
using Valtabex.Core.Handlers.WiFiHandlers.ProtectionModeHandler;
using Valtabex.Core.Handlers.WiFiHandlers.SsidHandler;
using Valtabex.Core.Handlers.WiFiHandlers.SubnetHandler;
using Valtabex.Core.Handlers.WiFiHandlers.AreaHandler;
using Valtabex.Core.Handlers.WiFiHandlers.BandHandler;
using Valtabex.Core.Handlers.WiFiHandlers.HoistIpAddressHandler;
using Valtabex.Core.Handlers.WiFiHandlers.WpaKeyHandler;
using ProductType = Valtabex.Message.Enums.ProductType;

namespace Valtabex.Core.PropertyHandlers
{
    /// <summary>
    /// Handler instances live in instance fields and are reused on every call to UpdateProperties,
    /// so the same handler object may serve many properties and many products over this object's
    /// lifetime.
    /// </summary>
    public class PropertyUpdateHandler : IPropertyUpdateHandler
    {
        /// <summary>
        /// These arrays are built once per type from the enums, so any value added to ProductType
        /// or ModuleType automatically joins the "all" sets.
        /// </summary>
        private static readonly ProductType[] AllProducts = Enum.GetValues(typeof (ProductType)).Cast<ProductType>().ToArray();
        private static readonly ModuleType[] AllModules = Enum.GetValues(typeof (ModuleType)).Cast<ModuleType>().ToArray();
        /// <summary>
        /// Every module type except HandControlV1; used below so that ModuleSerial is only handled
        /// for the other module types.
        /// </summary>
        private static readonly ModuleType[] AllModulesButV1HandControl = Enum.GetValues(typeof (ModuleType)).Cast<ModuleType>().Where(x => x != ModuleType.HandControlV1).ToArray();
        /// <summary>
        /// Excludes both hand control versions; this set and HandControlModules split Firmware
        /// between two handlers so that no module type matches both.
        /// </summary>
        private static readonly ModuleType[] AllModulesButHAdnControls = Enum.GetValues(typeof (ModuleType)).Cast<ModuleType>().Where(x => x != ModuleType.HandControlV1 && x != ModuleType.HandControlV2).ToArray();
        private static readonly ModuleType[] HandControlModules = {ModuleType.HandControlV1, ModuleType.HandControlV2};
        /// <summary>
        /// Only these four module types get SystemId and ModuleCounters handling.
        /// </summary>
        private static readonly ModuleType[] MotorsafetyModules = {ModuleType.LeaderMotorsafety1, ModuleType.LeaderMotorsafety2, ModuleType.FollowerMotorsafety1, ModuleType.FollowerMotorsafety2};


        /// <summary>
        /// Raised once per progress report from a handler and once when each property step ends,
        /// with doubles for total and completed counts so partial progress can be shown.
        /// </summary>
        public event ProductUpdateEventHandler ProductUpdateEventHandler;

        /// <summary>
        /// A property is queued once for each entry whose type matches and whose module set
        /// contains the module, so the two Firmware entries must keep disjoint module sets; an
        /// overlap would queue and count the same property twice. A property type with no entry
        /// here is never queued, counted or reported.
        /// </summary>
        private List<Tuple<PropertyType, ModuleType[], IModulePropertyHandler>> modulePropertyHandlers = new List<Tuple<PropertyType, ModuleType[], IModulePropertyHandler>>
        {
            new Tuple<PropertyType, ModuleType[], IModulePropertyHandler>(PropertyType.FirmwareVersion, AllModules, new FirmwareVersionPropertyHandler()),
            new Tuple<PropertyType, ModuleType[], IModulePropertyHandler>(PropertyType.BootloaderVersion, AllModules, new BootloaderVersionPropertyHandler()),
            new Tuple<PropertyType, ModuleType[], IModulePropertyHandler>(PropertyType.Firmware, AllModulesButHAdnControls, new FirmwarePropertyHandler(new ModuleFirmwareHandler())),
            new Tuple<PropertyType, ModuleType[], IModulePropertyHandler>(PropertyType.Firmware, HandControlModules, new HandControlFirmwarePropertyHandler(new ModuleFirmwareHandler())),
            new Tuple<PropertyType, ModuleType[], IModulePropertyHandler>(PropertyType.ModuleSerial, AllModulesButV1HandControl, new ModuleSerialPropertyHandler()),
            new Tuple<PropertyType, ModuleType[], IModulePropertyHandler>(PropertyType.SystemId, MotorsafetyModules, new SystemIdPropertyHandler()),
            new Tuple<PropertyType, ModuleType[], IModulePropertyHandler>(PropertyType.ModuleSettings, AllModules, new ModuleSettingsPropertyHandler(new ModuleSettingHandler())),
            new Tuple<PropertyType, ModuleType[], IModulePropertyHandler>(PropertyType.ModuleCounters, MotorsafetyModules, new ModuleCountersPropertyHandler(new ModuleCounterHandler())),

        };
        /// <summary>
        /// Device entries mostly map a property type to a single device type. NumberOfWeighings
        /// covers both scale types. Each WiFi handler is built with ModuleType.LeaderCommModule,
        /// because a device update only receives the communication handler and the property, not a
        /// module.
        /// </summary>
        private List<Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>> devicePropertyHandlers = new List<Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>>
        {
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.LowBatteryWarnings, new []{DeviceType.Maintenance}, new LowBatteryWarningsPropertyHandler(new ModuleCounterHandler())),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.CriticalLowBatteryWarnings, new []{DeviceType.Maintenance}, new CriticalLowBatteryWarningsPropertyHandler(new ModuleCounterHandler())),

            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.HoistErrors, new []{DeviceType.Maintenance}, new HoistErrorsPropertyHandler(new ModuleCounterHandler())),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.TotalLifts, new []{DeviceType.Maintenance}, new TotalLiftsPropertyHandler(new ModuleCounterHandler())),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.NormalLifts, new []{DeviceType.Maintenance}, new NormalLiftsPropertyHandler(new ModuleCounterHandler())),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.HeavyLifts, new []{DeviceType.Maintenance}, new HeavyLiftsPropertyHandler(new ModuleCounterHandler())),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.Overloads, new []{DeviceType.Maintenance}, new OverloadsPropertyHandler(new ModuleCounterHandler())),

            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.TotalLiftsSinceService, new []{DeviceType.Maintenance}, new TotalLiftsSinceServicePropertyHandler(new ModuleCounterHandler())),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.NormalLiftsSinceService, new []{DeviceType.Maintenance}, new NormalLiftsSinceServicePropertyHandler(new ModuleCounterHandler())),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.HeavyLiftsSinceService, new []{DeviceType.Maintenance}, new HeavyLiftsSinceServicePropertyHandler(new ModuleCounterHandler())),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.OverloadsSinceService, new []{DeviceType.Maintenance}, new OverloadsSinceServicePropertyHandler(new ModuleCounterHandler())),

            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.StrapCounter, new []{DeviceType.Maintenance}, new StrapCounterPropertyHandler(new ModuleCounterHandler())),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.BeltCounter, new []{DeviceType.Maintenance}, new BeltCounterPropertyHandler(new ModuleCounterHandler())),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.BatteryCounter, new []{DeviceType.Maintenance}, new BatteryCounterPropertyHandler(new ModuleCounterHandler())),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.LiftingActuatorCounter, new []{DeviceType.Maintenance}, new LiftingActuatorCounterPropertyHandler(new ModuleCounterHandler())),

            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.TotalLiftsSinceStatisticsReset, new []{DeviceType.Clm}, new TotalLiftsSinceStatisticsResetPropertyHandler(new ModuleCounterHandler())),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.NormalLiftsSinceStatisticsReset, new []{DeviceType.Clm}, new NormalLiftsSinceStatisticsResetPropertyHandler(new ModuleCounterHandler())),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.HeavyLiftsSinceStatisticsReset, new []{DeviceType.Clm}, new HeavyLiftsSinceStatisticsResetPropertyHandler(new ModuleCounterHandler())),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.OverloadsSinceStatisticsReset, new []{DeviceType.Clm}, new OverloadsSinceStatisticsResetPropertyHandler(new ModuleCounterHandler())),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.NumberOfWeighings, new []{DeviceType.Scale, DeviceType.ScaleClass3}, new NumberOfWeighingsPropertyHandler(new ModuleCounterHandler())),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.HoistId, new []{DeviceType.Clm}, new HoistIdPropertyHandler(new HoistIdHandler.HoistIdHandler())),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.DateTime, new []{DeviceType.ExtendedMaintenance}, new DateTimePropertyHandler(new DateTimeHandler.DateTimeHandler())),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.ServiceDates, new []{DeviceType.ExtendedMaintenance}, new ServiceDatesPropertyHandler(new ServiceDatesHandler.ServiceDatesHandler())),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.StatisticsResetDate, new []{DeviceType.Clm}, new StatisticsResetDatePropertyHandler(new ModuleSettingHandler())),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.WeekStatistics, new []{DeviceType.Clm}, new WeekStatisticsPropertyHandler(new WeekStatisticsHandler.WeekStatisticsHandler())),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.ClmLog, new []{DeviceType.Clm}, new ClmLogPropertyHandler(new ClmLogHandler.ClmLogHandler())),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.WiFiBand, new []{DeviceType.Wifi}, new PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers.BandPropertyHandler(new BandHandler(), ModuleType.LeaderCommModule)),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.WiFiArea, new []{DeviceType.Wifi}, new PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers.AreaPropertyHandler(new AreaHandler(), ModuleType.LeaderCommModule)),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.WiFiHostPort, new []{DeviceType.Wifi}, new PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers.HostPortPropertyHandler(new HostPortHandler(), ModuleType.LeaderCommModule)),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.WiFiMacAddress, new []{DeviceType.Wifi}, new PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers.MacAddressPropertyHandler(new MacAddressHandler(), ModuleType.LeaderCommModule)),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.WiFiSsid, new []{DeviceType.Wifi}, new PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers.SsidPropertyHandler(new SsidHandler(), ModuleType.LeaderCommModule)),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.WiFiWpaKey, new []{DeviceType.Wifi}, new PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers.WpaKeyPropertyHandler(new WpaKeyHandler(), ModuleType.LeaderCommModule)),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.WiFiEapUserName, new []{DeviceType.Wifi}, new PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers.EapUserNamePropertyHandler(new EapUserNameHandler(), ModuleType.LeaderCommModule)),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.WiFiEapPassword, new []{DeviceType.Wifi}, new PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers.EapPasswordPropertyHandler(new EapPasswordHandler(), ModuleType.LeaderCommModule)),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.WiFiHostUrl, new []{DeviceType.Wifi}, new PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers.HostUrlPropertyHandler(new HostUrlHandler(), ModuleType.LeaderCommModule)),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.WiFiHostIpAddress, new []{DeviceType.Wifi}, new PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers.HostIpAddressPropertyHandler(new HostIpAddressHandler(), ModuleType.LeaderCommModule)),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.WiFiGateway, new []{DeviceType.Wifi}, new PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers.GatewayPropertyHandler(new GatewayHandler(), ModuleType.LeaderCommModule)),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.WiFiSubnet, new []{DeviceType.Wifi}, new PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers.SubnetPropertyHandler(new SubnetHandler(), ModuleType.LeaderCommModule)),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.WiFiHoistIpAddress, new []{DeviceType.Wifi}, new PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers.HoistIpAddressPropertyHandler(new HoistIpAddressHandler(), ModuleType.LeaderCommModule)),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.WiFiDnsMode, new []{DeviceType.Wifi}, new PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers.DnsModePropertyHandler(new DnsModeHandler(), ModuleType.LeaderCommModule)),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.WiFiDnsIpAddressOne, new []{DeviceType.Wifi}, new PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers.DnsIpAddress1PropertyHandler(new DnsIpAddress1Handler(), ModuleType.LeaderCommModule)),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.WiFiDnsIpAddressTwo, new []{DeviceType.Wifi}, new PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers.DnsIpAddress2PropertyHandler(new DnsIpAddress2Handler(), ModuleType.LeaderCommModule)),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.WiFiEapMethod, new []{DeviceType.Wifi}, new PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers.EapMethodPropertyHandler(new EapMethodHandler(), ModuleType.LeaderCommModule)),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.WiFiFoundNetworkInfo, new []{DeviceType.Wifi}, new PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers.FoundNetworkInfoPropertyHandler( ModuleType.LeaderCommModule)),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.WiFiIpStatus, new []{DeviceType.Wifi}, new PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers.IpStatusPropertyHandler( ModuleType.LeaderCommModule)),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.WiFiProcessState, new []{DeviceType.Wifi}, new PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers.WiFiProcessStatePropertyHandler( ModuleType.LeaderCommModule)),
            new Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>(PropertyType.WiFiProtectionMode, new []{DeviceType.Wifi}, new PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers.ProtectionModePropertyHandler(new ProtectionModeHandler(), ModuleType.LeaderCommModule)),

        };
        /// <summary>
        /// The product properties listed here apply to every product type. The product number
        /// handler gets its own serial handler instance, separate from the one used for
        /// ProductSerial.
        /// </summary>
        private List<Tuple<PropertyType, ProductType[], IProductPropertyHandler>> productPropertyHandlers = new List<Tuple<PropertyType, ProductType[], IProductPropertyHandler>>
        {
            new Tuple<PropertyType, ProductType[], IProductPropertyHandler>(PropertyType.ProductSerial, AllProducts, new ProductSerialPropertyHandler(new LiftSerialHandler())),
            new Tuple<PropertyType, ProductType[], IProductPropertyHandler>(PropertyType.ProductNumber, AllProducts, new ProductNumberPropertyHandler(new LiftProductNumberHandler(new LiftSerialHandler()))),
            new Tuple<PropertyType, ProductType[], IProductPropertyHandler>(PropertyType.ResetBatteryState, AllProducts, new ResetBatteryStatePropertyHandler()),
        };

        /// <summary>
        /// Returns the same product instance it was given. A failing property does not stop the
        /// remaining ones, because ExecutePropertyUpdate catches the exception and reports it
        /// through the event instead of rethrowing.
        /// </summary>
        public IProduct UpdateProperties(IProduct product, IProductCommunicationHandler productCommunication)
        {
            // The total has to be known before the first handler runs, so every progress event can
            // state the same denominator.
            var numberOfUpdates = 0;
            var completedNumberOfUpdates = 0;

            // All three lists are gathered before any update runs, so a property that becomes
            // pending through another handler's work during this call is not picked up until the
            // next call.
            List<Tuple<IProperty, ModuleType, IModulePropertyHandler>> moduleProperityHandlers = GetModulePropertyUpdates(product);
            numberOfUpdates += moduleProperityHandlers.Count;

            List<Tuple<IProperty, DeviceType, IDevicePropertyHandler>> deviceProperityHandlers = GetDevicePropertyUpdates(product);
            numberOfUpdates += deviceProperityHandlers.Count;

            List<Tuple<IProperty, IProductPropertyHandler>> productPropertyHandlers = GetProductPropertyUpdates(product);
            numberOfUpdates += productPropertyHandlers.Count;

            // The completed count is passed by value, so each lambda sees the count as it stood
            // before its own step; the increment after each call advances it for the next step.
            foreach (Tuple<IProperty, ModuleType, IModulePropertyHandler> moduleProperty in moduleProperityHandlers)
            {
                IProperty property = moduleProperty.Item1;
                IModulePropertyHandler handler = moduleProperty.Item3;
                ModuleType module = moduleProperty.Item2;
                // The lambda captures this iteration's module and property. Logging sits inside
                // the lambda so the start and end lines bracket only the handler call, and the end
                // line is written even when the handler throws.
                ExecutePropertyUpdate(numberOfUpdates, completedNumberOfUpdates, property, handler,
                    () =>
                    {
                        CoreLog.Debug($"Module {module} property update start. {GetPropertyUpdateInfo(property)}");
                        try {
                            // Module handlers receive the module type, so one handler instance can
                            // serve every module type listed in its entry.
                            handler.Update(productCommunication, module, property);
                        }
                        finally
                        {
                            CoreLog.Debug($"Module {module} property update end. { GetPropertyUpdateInfo(property)}");
                        }
                    });
                // The counter advances whether the step succeeded or failed, because
                // ExecutePropertyUpdate swallows failures.
                completedNumberOfUpdates++;
            }

            // Device steps start counting where module steps ended. With 3 module and 2 device
            // updates, the first device step reports completion from 3 to 4.
            foreach (Tuple<IProperty, DeviceType, IDevicePropertyHandler> deviceProperty in deviceProperityHandlers)
            {
                IProperty property = deviceProperty.Item1;
                IDevicePropertyHandler handler = deviceProperty.Item3;
                // Here the device type from the tuple is used only in the log lines; the handler
                // itself is told only the communication handler and the property.
                ExecutePropertyUpdate(numberOfUpdates, completedNumberOfUpdates, property, handler,
                    () =>
                    {
                        CoreLog.Debug($"Device {deviceProperty.Item2} property update start. {GetPropertyUpdateInfo(property)}");
                        try
                        {
                            handler.Update(productCommunication, property);
                        }
                        finally
                        {
                            CoreLog.Debug($"Device {deviceProperty.Item2} property update end. {GetPropertyUpdateInfo(property)}");
                        }
                    });
                // Keeps device progress continuous before the product-level steps begin.
                completedNumberOfUpdates++;
            }

            // Product-level properties run last and are matched against product.Type, not against
            // a module or device type.
            foreach (Tuple<IProperty, IProductPropertyHandler> productPropertity in productPropertyHandlers)
            {
                IProperty property = productPropertity.Item1;
                IProductPropertyHandler handler = productPropertity.Item2;
                ExecutePropertyUpdate(numberOfUpdates, completedNumberOfUpdates, property, handler,
                    () =>
                    {
                        CoreLog.Debug($"Product {product.Type} property update start. {GetPropertyUpdateInfo(property)}");
                        try 
                        {
                            // Unlike module and device handlers, product handlers are given the
                            // product itself alongside the property.
                            handler.Update(productCommunication, product, property);
                        }
                        finally
                        {
                            CoreLog.Debug($"Product {product.Type} property update end. {GetPropertyUpdateInfo(property)}");
                        }
                    });
                completedNumberOfUpdates++;
            }

            // The handlers act on the property objects that the product holds, so the caller reads
            // the results from the product it passed in.
            return product;
        }

        /// <summary>
        /// Replaces the whole module table, which lets a subclass supply its own handlers. It takes
        /// effect on the next UpdateProperties call. A null list would make the next scan throw
        /// NullReferenceException when ForEach is called on it.
        /// </summary>
        protected void SetModulePropertyHandlers(List<Tuple<PropertyType, ModuleType[], IModulePropertyHandler>> newHandlers)
        {
            modulePropertyHandlers = newHandlers;
        }

        /// <summary>
        /// Same replacement rule as the module table, applied to the device table.
        /// </summary>
        protected void SetDevicePropertyHandlers(List<Tuple<PropertyType, DeviceType[], IDevicePropertyHandler>> newHandlers)
        {
            devicePropertyHandlers = newHandlers;
        }

        /// <summary>
        /// Same replacement rule as the module table, applied to the product table.
        /// </summary>
        protected void SetProductPropertyHandlers(List<Tuple<PropertyType, ProductType[], IProductPropertyHandler>> newHandlers)
        {
            productPropertyHandlers = newHandlers;
        }

        /// <summary>
        /// Lets each caller pass in its own lambda that closes over the module, device or product
        /// context, so this method stays the same for all three kinds of handler.
        /// </summary>
        private delegate void ExecutePropertyUpdateCall();
        /// <summary>
        /// Runs one property step and always ends with exactly one final event, whose completed
        /// count is the caller's count plus one.
        /// </summary>
        private void ExecutePropertyUpdate(int totalNumberOfUpdates, int completedNumberOfUpdates, IProperty property, IPropertyHandler handler, ExecutePropertyUpdateCall executePropertyUpdateCall)
        {
            // Starts as failed and only turns into success on the one path where the call returns
            // and the property is no longer pending.
            ProductUpdateStatus result = ProductUpdateStatus.StepFailed;
            System.Exception error = null;
            // Converts a handler's internal step progress into a fraction of this property's step.
            // With total 5, completed 2 and a handler reporting 1 of 4 steps, the event carries
            // 2.25 of 5. The division is done in double, so a report with zero steps gives
            // infinity or NaN instead of throwing.
            PropertyUpdateEventHandler propertyUpdateEventHandler = delegate(object sender, PropertyUpdateEventArgs update)
            {
                InvokeProductUpdateEvent(totalNumberOfUpdates, completedNumberOfUpdates + ((double)update.NumberOfCompletedSteps / update.NumberOfSteps), property.Type, ProductUpdateStatus.StepInProgress);
            };
            // The subscription lasts only for this call. Since handler instances are shared across
            // properties and calls, leaving it attached would send later progress to this step's
            // closure.
            handler.PropertyUpdateEventHandler += propertyUpdateEventHandler;
            try
            {
                // If the call throws, the pending check below is skipped and the exception is
                // reported in the final event instead.
                executePropertyUpdateCall();
                // A handler that returns normally but leaves the property unread or unwritten
                // still counts as failed. The step is reported with a PropertyUpdateException and
                // is not thrown.
                if (RequiresUpdate(property))
                {
                    error = new PropertyUpdateException(property, handler);
                }
                else
                {
                    result = ProductUpdateStatus.StepSucceeded;
                }
            }
            catch (System.Exception e)
            {
                // Any exception from the handler, including the PropertyUpdateException path's
                // siblings, is kept only for the event, so UpdateProperties continues with the
                // next property.
                error = e;
            }
            finally
            {
                // Unsubscribing in finally keeps the shared handler clean even when the call
                // throws.
                handler.PropertyUpdateEventHandler -= propertyUpdateEventHandler;
            }
            // Raised after unsubscribing, so a late progress report from the handler cannot arrive
            // after this final event for the same property.
            InvokeProductUpdateEvent(totalNumberOfUpdates, completedNumberOfUpdates + 1, property.Type, result, error);
        }

        /// <summary>
        /// Builds the text used in the start and end debug lines. For an unread, unwritten property
        /// it reads like "SomeType. To be read. To be written. Current value: 5". Comparing the
        /// start and end lines shows whether the handler cleared the pending flags.
        /// </summary>
        private string GetPropertyUpdateInfo(IProperty property)
        {
            var readPending = string.Empty;
            // A property that implements neither interface gets neither marker; one that
            // implements both can show both.
            if (property is IReadProperty readProperty && !readProperty.IsRead)
            {
                readPending = " To be read.";
            }

            string writePending = string.Empty;
            if (property is IWriteProperty writeProperty && !writeProperty.IsWritten)
            {
                writePending = " To be written.";
            }

            // The WPA key and EAP password values are replaced with "***" so they do not reach the
            // log; every other property value is logged as is.
            object currentValue = property.Type == PropertyType.WiFiWpaKey || property.Type == PropertyType.WiFiEapPassword ? "***" : property.Value;

            return $"{property.Type}.{readPending}{writePending} Current value: {currentValue}";
        }

        /// <summary>
        /// Total and completed are doubles so that the fractional progress from the relay above can
        /// pass through unchanged. Error stays null for in-progress and successful steps.
        /// </summary>
        private void InvokeProductUpdateEvent(double totalNumberOfUpdates, double completedNumberOfUpdates, PropertyType propertyType, ProductUpdateStatus result, System.Exception error = null)
        {
            ProductUpdateEventArgs pupdate = new ProductUpdateEventArgs(totalNumberOfUpdates, completedNumberOfUpdates, propertyType, result, error);
            // If nothing is subscribed, the update still runs and simply reports nothing.
            ProductUpdateEventHandler?.Invoke(this, pupdate);
        }

        /// <summary>
        /// Runs every product property against every product table entry, so the result follows the
        /// product's property order, and within one property it follows table order.
        /// </summary>
        private List<Tuple<IProperty, IProductPropertyHandler>> GetProductPropertyUpdates(IProduct product)
        {
            List<Tuple<IProperty, IProductPropertyHandler>> propertyUpdates = new List<Tuple<IProperty, IProductPropertyHandler>>();
            product.Properties.ForEach(property =>
                productPropertyHandlers.ForEach(handler =>
                    AddProductPropertyUpdate(product, property, handler, propertyUpdates)));
            return propertyUpdates;
        }

        /// <summary>
        /// The checks are cheap filters applied in order: type match, still pending, then product
        /// type allowed. Only a property passing all three is queued with that entry's handler.
        /// </summary>
        private void AddProductPropertyUpdate(IProduct product, IProperty property, Tuple<PropertyType, ProductType[], IProductPropertyHandler> productPropertyHandlerInfo, List<Tuple<IProperty, IProductPropertyHandler>> productPropertyUpdates)
        {
            // Most property and entry pairs are dropped here, since each property's type matches
            // only its own entries.
            if (property.Type != productPropertyHandlerInfo.Item1)
            {
                return;
            }

            // Properties already read and written are skipped, so calling UpdateProperties again
            // only retries what is still pending.
            if (!RequiresUpdate(property))
            {
                return;
            }

            // The product type must appear in the entry's array; with AllProducts this check
            // always passes.
            if (!productPropertyHandlerInfo.Item2.Contains(product.Type))
            {
                return;
            }

            // One tuple per match; duplicates are possible only if two entries share a type and a
            // product type.
            productPropertyUpdates.Add(new Tuple<IProperty, IProductPropertyHandler>(property, productPropertyHandlerInfo.Item3));
        }

        /// <summary>
        /// Walks devices, then each device's properties, then each table entry, so device order in
        /// the product decides execution order across devices.
        /// </summary>
        private List<Tuple<IProperty, DeviceType, IDevicePropertyHandler>> GetDevicePropertyUpdates(IProduct product)
        {
            List<Tuple<IProperty, DeviceType, IDevicePropertyHandler>> propertyUpdates = new List<Tuple<IProperty, DeviceType, IDevicePropertyHandler>>();
            // Nested ForEach calls build the list through the shared propertyUpdates list captured
            // by the lambdas rather than through return values.
            product.Devices.ForEach(device =>
                device.Properties.ForEach(property =>
                    devicePropertyHandlers.ForEach(handler =>
                        AddDevicePropertyUpdate(device, property, handler, propertyUpdates))));
            return propertyUpdates;
        }

        /// <summary>
        /// Same three filters as the product version, with the device's type checked against the
        /// entry's device set.
        /// </summary>
        private void AddDevicePropertyUpdate(IDevice device, IProperty property, Tuple<PropertyType, DeviceType[], IDevicePropertyHandler> devicePropertyHandlerInfo, List<Tuple<IProperty, DeviceType, IDevicePropertyHandler>> devicePropertyUpdates)
        {
            if (property.Type != devicePropertyHandlerInfo.Item1)
            {
                return;
            }

            if (!RequiresUpdate(property))
            {
                return;
            }

            // A property of a matching type on a device of an unlisted type is left pending and is
            // never counted as a step.
            if (!devicePropertyHandlerInfo.Item2.Contains(device.Type))
            {
                return;
            }

            // The device type is stored so the log lines in UpdateProperties can name it.
            devicePropertyUpdates.Add(new Tuple<IProperty, DeviceType, IDevicePropertyHandler>(property, device.Type, devicePropertyHandlerInfo.Item3));
        }

        /// <summary>
        /// Same walk as the device scan, over modules and their properties.
        /// </summary>
        private List<Tuple<IProperty, ModuleType, IModulePropertyHandler>> GetModulePropertyUpdates(IProduct product)
        {
            List<Tuple<IProperty, ModuleType, IModulePropertyHandler>> propertyUpdates = new List<Tuple<IProperty, ModuleType, IModulePropertyHandler>>();
            // With the module table as shipped, a Firmware property on a HandControlV2 module
            // matches only the hand control entry, because the other Firmware entry excludes both
            // hand controls.
            product.Modules.ForEach(module =>
                module.Properties.ForEach(property =>
                    modulePropertyHandlers.ForEach(handler =>
                        AddModulePropertyUpdate(module, property, handler, propertyUpdates))));
            return propertyUpdates;
        }

        /// <summary>
        /// Same three filters, with the module's type checked against the entry's module set.
        /// </summary>
        private void AddModulePropertyUpdate(IModule module, IProperty property, Tuple<PropertyType, ModuleType[], IModulePropertyHandler> modulePropertyHandlerInfo, List<Tuple<IProperty, ModuleType, IModulePropertyHandler>> modulePropertyUpdates)
        {
            if (property.Type != modulePropertyHandlerInfo.Item1)
            {
                return;
            }

            if (!RequiresUpdate(property))
            {
                return;
            }

            // For example, ModuleSerial on a HandControlV1 module stops here, since its entry uses
            // the set that excludes that type.
            if (!modulePropertyHandlerInfo.Item2.Contains(module.Type))
            {
                return;
            }

            // The module type is kept because module handlers need it when Update is called.
            modulePropertyUpdates.Add(new Tuple<IProperty, ModuleType, IModulePropertyHandler>(property, module.Type, modulePropertyHandlerInfo.Item3));
        }

        /// <summary>
        /// Decides both whether a property is queued and whether its step succeeded afterwards, so
        /// a handler succeeds only by clearing its pending flag.
        /// </summary>
        private bool RequiresUpdate(IProperty property)
        {
            switch (property)
            {
                // Checked first: a property that is both readable and writable counts as pending
                // while it is unread, whatever its written state.
                case IReadProperty readProperty when !readProperty.IsRead:
                    return true;

                // Reached only for properties that are not unread readable ones, so an already
                // read property that is still unwritten is still pending.
                case IWriteProperty writeProperty when !writeProperty.IsWritten:
                    return true;
            }
            // A property that implements neither interface is never pending, so it is never
            // queued.
            return false;
        }
    }
}
