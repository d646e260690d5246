/*
 * Reads identity data from a connected board and shows it as a fixed list of labelled rows. The
 * constructor builds one DataFieldModel per entry in _keys, creates the view and subscribes
 * HoistData to the shared connection's messages. The scan command clears the rows and shows the
 * progress state. On a worker thread it then connects and sends a version request and a serial
 * request. Replies arrive in HoistData, which fills the firmware and serial rows and splits the
 * serial into manufacturer, EAN and board number. Connection state updates passed to Handle switch
 * the progress, fallback and button text properties that the view binds to.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using MahApps.Metro.IconPacks;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Workbench.Core;
using Workbench.Core.Communication;
using Workbench.Enums;
using Workbench.Events;
using Workbench.Model;
using Workbench.Model.Device;
using Workbench.Commands;
using Workbench.Views.PTA;
using MahApps.Metro.Controls;
using System.Windows.Data;
using Serilog;
using Valtabex.Message.CommunicationWrapper;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.ThirdGen;
using Valtabex.Message.Enums;

namespace Workbench.Controllers.PTA
{
    public class PtaController : BindableBase, IController, IListener<ConnectionStateUpdateEventArgs>
    {
        #region Fields
        private UserControl _view;
        private bool _progressVisible;
        private string _buttonText;
        private CoreElementModel _motorsafetyModel;
        private bool _fallbackVisible;
        /// <summary>
        /// Compared by CheckManufacturerCode with the first three characters of a received serial
        /// to choose the icon.
        /// </summary>
        private readonly string _manufacturerCodeGPV = "339";
        #endregion

        #region Private Fields
        /// <summary>
        /// Fixes which rows exist and their order. ClearModel rebuilds from this list, so every row
        /// starts as a fresh DataFieldModel that carries only its key.
        /// </summary>
        private readonly List<Enum> _keys = new List<Enum>() { PropertyType.FirmwareVersion, TextLabel.SerialNumber, TextLabel.Manufacturer, TextLabel.EAN, TextLabel.BoardNumber };
        private readonly GHxConnectionManager _connection;
        private ObservableCollection<DataFieldModel> _motorsafetyProperties = new ObservableCollection<DataFieldModel>();
        /// <summary>
        /// Lock object registered with WPF for MotorsafetyProperties so that bindings can share the
        /// collection across threads.
        /// </summary>
        private readonly object _lock = new object();
        #endregion

        #region Constructor

        /// <summary>
        /// The connection is read once from the main window controller, so HoistData stays attached
        /// to that instance. The handler is attached last, after the rows and view exist.
        /// </summary>
        public PtaController()
        {
            _connection = WBMainWindowController.Instance.Connection;
            ScanMotorsafetyCommand = new RelayCommand<object>(ScanMotorsafetyPrint);
            MotorsafetyProperties = new ObservableCollection<DataFieldModel>();
            foreach (var key in _keys)
            {
                MotorsafetyProperties.Add(new DataFieldModel { Key = key});
            }

            PrimaryCommands = new ObservableCollection<ButtonModel>();
            BindingOperations.EnableCollectionSynchronization(MotorsafetyProperties, _lock);
            MotorsafetyModel = new CoreElementModel(ModuleType.LeaderMotorsafety1);
            View = new PTAView(this);
            // Message event handlers
            _connection.HoistMessageReceived += HoistData;
        }
        #endregion
        #region Public Properties

        public ObservableCollection<DataFieldModel> MotorsafetyProperties
        {
            get => _motorsafetyProperties;
            set => SetProperty(ref _motorsafetyProperties, value);
        }

        public UserControl View
        {
            get => _view;
            set => SetProperty(ref _view, value);
        }

        public bool ProgressVisible
        {
            get => _progressVisible;
            set => SetProperty(ref _progressVisible, value);
        }

        public string ButtonText
        {
            get => _buttonText;
            set => SetProperty(ref _buttonText, value);
        }

        public CoreElementModel MotorsafetyModel
        {
            get => _motorsafetyModel;
            set => SetProperty(ref _motorsafetyModel, value);
        }

        public bool FallbackVisible
        {
            get => _fallbackVisible;
            set => SetProperty(ref _fallbackVisible, value);
        }

        public ObservableCollection<ButtonModel> PrimaryCommands { get; set; }

        #endregion

        #region Commands

        /// <summary>
        /// Bound by the view; runs ScanMotorsafetyPrint and ignores the command parameter.
        /// </summary>
        public ICommand ScanMotorsafetyCommand { get; }

        #endregion

        #region Control Event Handlers

        /// <summary>
        /// Disconnected clears the rows and shows the fallback. Connected hides progress and
        /// fallback, and Connecting shows progress. Any other state changes nothing.
        /// </summary>
        public void Handle(ConnectionStateUpdateEventArgs message)
        {
            if (message.CurrentState == ConnectionState.Disconnected)
            {
                ClearModel();
                ShowDeviceDisconnected();
            }

            switch (message.CurrentState)
            {
                case ConnectionState.Connected:
                    ShowBoardInformation();
                    break;
                case ConnectionState.Connecting:
                    ShowProgressBar();
                    break;
            }
        }

        /// <summary>
        /// Clearing and re-adding gives one empty row per key and discards the values and icons of
        /// the previous scan. The view sees a Reset followed by one add per key.
        /// </summary>
        private void ClearModel()
        {
            MotorsafetyProperties.Clear();
            foreach (var key in _keys)
            {
                MotorsafetyProperties.Add(new DataFieldModel { Key = key});
            }
        }

        #endregion

        #region Private Event Handlers

        /// <summary>
        /// Runs on the thread that raises the connection's event. Each reply type only updates the
        /// value of an existing row, found by casting the row key to the reply's enum; other
        /// messages are ignored. A serial reply also triggers ParseReceivedSerialNumber.
        /// </summary>
        private void HoistData(object sender, HoistMessageEventArgs e)
        {
            switch (e.ResponseMessage)
            {
                case GetSerialResponse getSerialResponse:
                    var board = MotorsafetyProperties.FirstOrDefault(i => (TextLabel)i.Key == TextLabel.SerialNumber);
                    if (board != null)
                    {
                        board.Value = getSerialResponse.SerialNo;
                        Log.Logger.Information($"{Header}: Found Motorsafety print with serial number {board.Value}.");
                        ParseReceivedSerialNumber(getSerialResponse.SerialNo);
                    }
                    break;
                case GetVersionResponse getVersionResponse:
                    var version = MotorsafetyProperties.FirstOrDefault(i => (PropertyType)i.Key == PropertyType.FirmwareVersion);
                    if (version != null)
                    {
                        version.Value = getVersionResponse.Version.ToString();
                        Log.Logger.Information($"{Header}: Found Motorsafety print with firmware version {version.Value}.");
                    }
                    break;
            }
        }

        /// <summary>
        /// Splits a serial of at least 19 characters by fixed positions. Characters 0–2 are the
        /// manufacturer, 4–9 the EAN, and everything from 19 on the board number; characters 3 and
        /// 10–18 are not shown. A 23-character serial gives a four-character board number, and one
        /// of exactly 19 gives an empty one. Shorter or null serials only reset the button and
        /// progress state, leaving the derived rows empty.
        /// </summary>
        private void ParseReceivedSerialNumber(string serialNo)
        {
            if (serialNo == null || serialNo.Length < 19)
            {
                ShowBoardInformation();
                return;
            }

            // Manufacturer
            var manufacturerCode = serialNo.Substring(0, 3);
            var currentModuleAttribute = MotorsafetyProperties.FirstOrDefault(i => (TextLabel)i.Key == TextLabel.Manufacturer);
            if (currentModuleAttribute != null)
            {
                currentModuleAttribute.Value = manufacturerCode;
                // The icon is a UI element, so CheckManufacturerCode builds it on the dispatcher
                // thread.
                currentModuleAttribute.Icon = CheckManufacturerCode(manufacturerCode);
            }

            // EAN Number
            var ean = serialNo.Substring(4, 6);
            currentModuleAttribute = MotorsafetyProperties.FirstOrDefault(i => (TextLabel)i.Key == TextLabel.EAN);
            if (currentModuleAttribute != null)
            {
                currentModuleAttribute.Value = ean;
            }

            // Board Number
            var boardNumber = serialNo.Substring(19);
            currentModuleAttribute = MotorsafetyProperties.FirstOrDefault(i => (TextLabel)i.Key == TextLabel.BoardNumber);
            if (currentModuleAttribute != null)
            {
                currentModuleAttribute.Value = boardNumber;
            }

            ShowBoardInformation();
        }

        /// <summary>
        /// Dispatcher.Invoke runs the lambda synchronously on the UI thread and waits, so temp is
        /// already assigned when it is returned. WPF elements must be created on that thread to be
        /// shown. Any code other than the expected one, including an empty string, gets the red
        /// cancel icon.
        /// </summary>
        private PackIconBase CheckManufacturerCode(string manufacturerCode)
        {
            PackIconBase temp = null;
            Application.Current.Dispatcher.Invoke(() =>
            {
                if (manufacturerCode == _manufacturerCodeGPV)
                    temp = new PackIconMaterial
                    {
                        Kind = PackIconMaterialKind.Check,
                        Foreground = Brushes.Green,
                        Width = 24,
                        Height = 24,
                        ToolTip = "Manufacturer code is correct."
                    };
                else
                    temp = new PackIconMaterial
                    {
                        Kind = PackIconMaterialKind.Cancel,
                        Foreground = Brushes.Red,
                        Width = 24,
                        Height = 24,
                        ToolTip = "Manufacturer code is incorrect."
                    };
            });
            return temp;
        }

        /// <summary>
        /// Called through Task.Run, so blocking on TryConnect().Wait() holds only a pool thread. If
        /// the state is not Connected afterwards, nothing is sent. The version request is sent
        /// before the serial request on one further task. HoistData matches the replies by type,
        /// not by order.
        /// </summary>
        private void GetMotorsafetySerialAndVersion()
        {
            WBMainWindowController.Instance.TryConnect().Wait();
            WBMainWindowController.Instance.Connection.Open();
            if (WBMainWindowController.Instance.Connection.ConnectionModel.CurrentState != ConnectionState.Connected)
                return;
            Task.Run(() =>
            {
                var message = GHxMessageFactory.Instance.CreateMessage("MESS_VERSION", DestinationAddress.Master_MS1);
                _connection.SendMessage(message);
                message = GHxMessageFactory.Instance.CreateMessage("MESS_GETSERIAL", DestinationAddress.Master_MS1);
                _connection.SendMessage(message);
            });
        }

        #endregion
        #region Private Methods

        private void ShowDeviceDisconnected()
        {
            ButtonText = "Scan";
            FallbackVisible = true;
        }

        private void ShowBoardInformation()
        {
            FallbackVisible = false;
            ButtonText = "Scan";
            ProgressVisible = false;
        }

        private void ShowProgressBar()
        {
            FallbackVisible = false;
            ButtonText = "Scanning";
            ProgressVisible = true;
        }

        /// <summary>
        /// Clears old values and shows progress on the calling thread first. It then moves the
        /// blocking connect and send to a pool thread, so the command returns at once.
        /// </summary>
        private void ScanMotorsafetyPrint(object obj)
        {
            ClearModel();
            ShowProgressBar();
            Task.Run(GetMotorsafetySerialAndVersion);
        }
        #endregion

        #region IController Implementation

        /// <summary>
        /// The menu label uses the hamburger header name, while Header returns a separate page
        /// header value.
        /// </summary>
        public HamburgerMenuGlyphItem GetGlyphItem()
        {
            return new HamburgerMenuGlyphItem
            {
                Label = ViewHeader.QAMotorsafetyHamburgerHeader.ToString().ToUpper(),
                Glyph = "\uE74C",
                Tag = GetType().Name,
                TargetPageType = GetType()
            };
        }

        public ViewHeader Header => ViewHeader.QAMotorsafetyPageHeader;

        /// <summary>
        /// Polling and update do nothing; this page refreshes only through the scan command and
        /// incoming messages.
        /// </summary>
        public void StartPolling()
        {
        }

        public void StopPolling()
        {
        }

        public void Update()
        {
        }

        #endregion

    }
}
