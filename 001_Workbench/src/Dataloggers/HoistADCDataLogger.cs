/*
 * Polls a hoist's scale board for raw ADC readings, plots recent readings of both channels, and
 * can save timestamped samples as a CSV file in the user's Personal folder. Start subscribes to
 * the connection's hoist messages and property changes, clears the buffers and begins polling with
 * a RawAdcMessage. Each RawAdcResponse then passes through HoistData, which sets the range icons,
 * appends plot points and, while logging is on, records samples. StopAsync writes those samples
 * before polling stops. The connection's RunningTaskFlag decides whether the command bar shows
 * Start or Stop and whether the logging checkbox is enabled.
 */
using Valtabex.Core.Features.Scale;
using Valtabex.Message.CommunicationWrapper;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.SharedThirdGenMpc;
using MahApps.Metro.Controls;
using OxyPlot;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Workbench.Commands;
using Workbench.Core;
using Workbench.Core.Communication;
using Workbench.Enums;
using Workbench.Model;
using Workbench.Views;

namespace Workbench.Controllers
{
    public class HoistADCDataLogger : BindableBase, IController
    {
        /// <summary>
        /// ChangeIcon flags a reading only when it is strictly outside these bounds, so -650000 and
        /// 650000 still count as in range.
        /// </summary>
        private const int MINIMUM_RAW_LOAD_CELL_READING = -650000;
        private const int MAXIMUM_RAW_LOAD_CELL_READING = 650000;

        public ObservableCollection<ButtonModel> PrimaryCommands { get; set; }

        /// <summary>
        /// ChangeIcon returns these same instances rather than copies, so ADC1Icon and ADC2Icon can
        /// hold the same object.
        /// </summary>
        private readonly DataFieldModel _outOfRangeLabel =
            new DataFieldModel { IconResource = "Warning", Value = "OUT OF RANGE" };

        private readonly DataFieldModel _inRangeLabel =
            new DataFieldModel { IconResource = "OkayIconResource", Value = string.Empty };

        private readonly DataFieldModel _emptyLabel =
            new DataFieldModel { IconResource = string.Empty, Value = string.Empty };

        private UserControl _view;

        public UserControl View
        {
            get { return _view; }
            set { SetProperty(ref _view, value); }
        }

        private DataFieldModel _adc1Icon;

        public DataFieldModel ADC1Icon
        {
            get { return _adc1Icon; }
            set { SetProperty(ref _adc1Icon, value); }
        }

        private DataFieldModel _adc2Icon;


        public DataFieldModel ADC2Icon
        {
            get { return _adc2Icon; }
            set { SetProperty(ref _adc2Icon, value); }
        }


        /// <summary>
        /// Checked on every sample in HoistData and again in StopAsync, so turning it off before
        /// Stop means no file is written.
        /// </summary>
        private bool _loggingEnabled = false;

        public bool LoggingEnabled
        {
            get { return _loggingEnabled; }
            set { SetProperty(ref _loggingEnabled, value); }
        }

        private bool _checkboxEnabled = true;
        public bool CheckboxEnabled
        {
            get { return _checkboxEnabled; }
            set { SetProperty(ref _checkboxEnabled, value); }
        }

        private RelayCommand<object> StartLoggingCommand { get; set; }

        private RelayCommand<object> StopLoggingCommand { get; set; }

        private GHxConnectionManager connection;

        public GHxConnectionManager Connection
        {
            get { return connection; }
            set { SetProperty(ref connection, value); }
        }

        /// <summary>
        /// The commands ignore their parameter, and the Start command discards the bool that Start
        /// returns.
        /// </summary>
        public HoistADCDataLogger()
        {
            StartLoggingCommand = new RelayCommand<object>(
                (x) =>
                {
                    Start(null);
                }
            );

            StopLoggingCommand = new RelayCommand<object>(
                async (x) =>
                {
                    await StopAsync(null);
                }
            );

            View = new HoistADCDataLoggerView(this);
            PrimaryCommands = new ObservableCollection<ButtonModel>
            {
                new ButtonModel
                {
                    Text = ButtonText.Start,
                    IconResource = "StartLogging",
                    Command = StartLoggingCommand
                }
            };
            PointsADC1 = new List<DataPoint>();
            PointsADC2 = new List<DataPoint>();
        }

        /// <summary>
        /// Subscribed in Start and ignores every property change except RunningTaskFlag.
        /// </summary>
        public void RunningTaskFlagChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Connection.RunningTaskFlag))
            {
                UpdatePrimaryCommandsBar(Connection.RunningTaskFlag);
            }
        }

        /// <summary>
        /// Each branch clears the bar first and then adds one button, so a single Start or Stop
        /// entry is shown.
        /// </summary>
        private void UpdatePrimaryCommandsBar(bool runningTaskFlag)
        {
            if (runningTaskFlag)
            {
                CheckboxEnabled = false;
                ClearPrimaryCommandsBar();
                PrimaryCommands.Add(new ButtonModel
                {
                    Text = ButtonText.Stop,
                    IconResource = "StopLogging",
                    Command = StopLoggingCommand

                });
            }
            else
            {
                CheckboxEnabled = true;
                ClearPrimaryCommandsBar();
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    PrimaryCommands.Add(new ButtonModel
                    {
                        Text = ButtonText.Start,
                        IconResource = "StartLogging",
                        Command = StartLoggingCommand
                    });
                }));
            }
            
        }

        /// <summary>
        /// Dispatcher.Invoke runs the clear synchronously on the UI thread, so it completes before
        /// the caller adds the next button.
        /// </summary>
        private void ClearPrimaryCommandsBar()
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                if (PrimaryCommands.Count > 0)
                {
                    PrimaryCommands.Clear();
                }
            }));
        }

        /// <summary>
        /// X coordinate of each plot point; Start does not reset it, so x values keep increasing
        /// across runs.
        /// </summary>
        int xcnt = 0;

        private DateTime logStartTime;
        /// <summary>
        /// Each entry holds milliseconds since logStartTime, ADC1 and ADC2. It is locked because
        /// HoistData appends samples while StopAsync takes a copy.
        /// </summary>
        readonly List<Tuple<double, int, int>> datalog = new List<Tuple<double, int, int>>();

        /// <summary>
        /// Responses of any other message type are ignored.
        /// </summary>
        private void HoistData(object sender, HoistMessageEventArgs e)
        {
            if (e.ResponseMessage is RawAdcResponse)
            {
                xcnt++;

                var adc1 = ((RawAdcResponse)e.ResponseMessage).Adc1;
                ADC1Icon = ChangeIcon(adc1);

                var adc2 = ((RawAdcResponse)e.ResponseMessage).Adc2;
                ADC2Icon = ChangeIcon(adc2);

                PointsADC1.Add(new DataPoint(xcnt, adc1));
                PointsADC2.Add(new DataPoint(xcnt, adc2));

                // The new point is added before this check, so a list at 199 points grows to 200
                // and then drops its oldest point, ending at 199 after every call.
                if (PointsADC1.Count >= 200) PointsADC1.RemoveAt(0);
                if (PointsADC2.Count >= 200) PointsADC2.RemoveAt(0);

                if (LoggingEnabled)
                {
                    var tt = DateTime.Now - logStartTime;
                    lock (datalog) { datalog.Add(new Tuple<double, int, int>(tt.TotalMilliseconds, adc1, adc2)); }
                }

                // The plot is refreshed only on every tenth response (xcnt 10, 20, …), which
                // limits redraws; points added in between appear at the next refresh.
                if (xcnt % 10 == 0)
                {
                    OnPropertyChanged(nameof(PointsADC1));
                    OnPropertyChanged(nameof(PointsADC2));
                }
            }
        }

        private DataFieldModel ChangeIcon(int adcReading)
        {
            if (adcReading < MINIMUM_RAW_LOAD_CELL_READING
            || adcReading > MAXIMUM_RAW_LOAD_CELL_READING)
            {
                return _outOfRangeLabel;
            }

            return _inRangeLabel;
        }

        /// <summary>
        /// Removing each handler before adding it keeps repeated Starts from attaching the same
        /// handler twice. The private field is set directly, so no change notification is raised
        /// for Connection.
        /// </summary>
        public bool Start(object p)
        {
            UpdatePrimaryCommandsBar(true);

            connection = WBMainWindowController.Instance.Connection;

            WBMainWindowController.Instance.Connection.HoistMessageReceived -= HoistData;
            WBMainWindowController.Instance.Connection.HoistMessageReceived += HoistData;
            connection.PropertyChanged -= RunningTaskFlagChanged;
            connection.PropertyChanged += RunningTaskFlagChanged;

            if (PointsADC1 != null) PointsADC1.Clear();
            if (PointsADC2 != null) PointsADC2.Clear();
            if (datalog != null) datalog.Clear();

            logStartTime = DateTime.Now;

            // The identified hoist's scale board, as Core's ScaleHandler addresses it (MPC: the MPC, ThirdGen: the communication module).
            var scale = CoreManager.Instance.Product?.Features.OfType<IScale>().FirstOrDefault()?.ScaleHandlerLeader.Address ?? DestinationAddress.Master_MS1;
            // With no identified product, or no IScale feature, the null-conditional chain falls
            // back to Master_MS1.
            var message = new RawAdcMessage(scale, SourceAddress.Service_PC);
            // The pause after each sent message comes from the application settings. The returned
            // bool is the result of StartPolling.
            return Connection.StartPolling(message, typeof(RawAdcResponse), Properties.Settings.Default.PauseAfterMessageSendMS);
        }

        /// <summary>
        /// Returns immediately if Start has never set Connection. The samples are copied under the
        /// lock so that file writing on a worker thread does not hold the lock while HoistData
        /// keeps adding.
        /// </summary>
        public async Task StopAsync(object p)
        {
            if (Connection == null) { return; }

            if (LoggingEnabled)
            {
                Tuple<double, int, int>[] snapshot;
                lock (datalog) { snapshot = datalog.ToArray(); }
                await Task.Run(() =>
                {
                    string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                    var utcNow = DateTime.UtcNow;
                    // The file name carries the local time to the second, so each run normally
                    // gets its own file.
                    using (var sw = new System.IO.StreamWriter(path + @"\GMHoistADCDataLog" + utcNow.ToLocalTime().ToString("yyyyMMddHHmmss") + ".csv"))
                    {
                        sw.WriteLine("# Data log recorded on " + utcNow.ToLocalTime().ToString());
                        // Fields are separated by semicolons; the milliseconds value is formatted
                        // with the current culture.
                        sw.WriteLine("Milliseconds;ADC1;ADC2");
                        foreach (var s in snapshot)
                        {
                            sw.WriteLine(string.Format("{0};{1};{2}", s.Item1, s.Item2, s.Item3));
                        }
                    }
                });
            }

            await Task.Run(() => Connection.StopPolling());
        }

        public IList<DataPoint> PointsADC1 { get; private set; }

        public IList<DataPoint> PointsADC2 { get; private set; }

        /// <summary>
        /// The menu entry's label comes from Header, and its Tag and target page come from this
        /// controller's runtime type.
        /// </summary>
        public HamburgerMenuGlyphItem GetGlyphItem()
        {
            var item = new HamburgerMenuGlyphItem
            {
                Glyph = "\uE8B1"
            };

            item.Label = Header.ToString().ToUpper();
            item.Tag = GetType().Name;
            item.TargetPageType = GetType();

            return item;
        }

        public ViewHeader Header
        {
            get { return ViewHeader.HoistADCDataLoggerHeader; }
        }

        /// <summary>
        /// Intentionally empty: polling begins only through Start.
        /// </summary>
        public void StartPolling()
        {
        }

        /// <summary>Leaving the screen ends a running ADC log (as the Stop button does).</summary>
        public void StopPolling()
        {
            // The returned task is discarded, so this method returns before the CSV write and
            // StopPolling have finished.
            if (Connection != null && Connection.RunningTaskFlag)
            {
                _ = StopAsync(null);
            }
        }

        public void Update()
        {
        }
    }
}
