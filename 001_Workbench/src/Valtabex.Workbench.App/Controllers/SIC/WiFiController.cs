/*
 * Runs the Wi-Fi page of the workbench for a connected hoist. It builds the page's button and
 * widget models from a WiFiModel, edits the device's Wi-Fi settings through a four-step wizard,
 * imports and exports those settings as JSON .wcf files, and checks from the PC whether the
 * configured CLM, IoT and NTP hosts answer on their ports. For Mpc products it can also download
 * the Wi-Fi error log as a CSV file. Every write to the device follows the same order: stop the
 * status polling, write the settings, replace _model, rebuild the widgets and restart polling.
 * Polling itself runs only after a finished product identification, and that identification is
 * handled only once firmware resources have been reported loaded.
 */
using Valtabex.Core;
using Valtabex.Core.Enums;
using Valtabex.Core.Extensions;
using Valtabex.Core.Features.WiFi;
using Valtabex.Core.Model;
using Valtabex.Message;
using Valtabex.Message.Enums;
using Valtabex.Message.Exceptions;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using MahApps.Metro.IconPacks;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Workbench.Commands;
using Workbench.Core.Communication;
using Workbench.Enums;
using Workbench.Events;
using Workbench.Extensions;
using Workbench.Language.Resources;
using Workbench.Model;
using Microsoft.ApplicationInsights;
using Workbench.ValueConverter;
using Workbench.Core;
using Workbench.Views.Dialogs.RadioInputDialog;
using Workbench.Views.Dialogs.WifiWizardDialog;
using Enum = System.Enum;

namespace Workbench.Controllers.SIC
{
	/// <summary>
	/// Listens for product identification, to rebuild the page, and for resource updates, to
	/// release identification handling that is waiting on firmware resources.
	/// </summary>
	public class WiFiController : BindableBase, IController, IListener<ProductIdentificationSicEventArgs>, IListener<ResourceUpdatesAvailableEventArgs>
	{
		/// <summary>
		/// Replaced by a fresh WiFiModel after each settings write and each finished
		/// identification. The constructor registers its first instance with the event aggregator;
		/// later instances are not registered in this class.
		/// </summary>
		private WiFiModel _model;
		/// <summary>
		/// Set true only after a finished identification. StartPolling does nothing while it is
		/// false.
		/// </summary>
		private bool _initialized;
		/// <summary>
		/// True while StartPolling awaits PollStatus and cleared in StartPolling's finally block.
		/// It stops a second poll loop from starting, and StopPolling does nothing while it is
		/// false.
		/// </summary>
		private bool _taskRunning;
		private CustomDialog _bandImportDialog;
		/// <summary>
		/// Log entries carrying this id are left out of the downloaded CSV.
		/// </summary>
		private const uint InvalidLogId = uint.MaxValue;
		private const string _csvExtension = ".csv";
		private const string _csvFilter = "Excel spreadsheets (.csv)|*.csv";
		/// <summary>
		/// Each StartPolling replaces this source, and StopPolling cancels whichever source is
		/// current.
		/// </summary>
		private CancellationTokenSource cts = new CancellationTokenSource();
		private ProgressOverlayController progressOverLayController = new ProgressOverlayController();
		/// <summary>
		/// The log save dialog opens in a subfolder of this path named after the hoist serial
		/// number, created on demand.
		/// </summary>
		private readonly string _logDirectory = $@"{Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)}/Valtabex/Logs/WiFi Logs";
		private Product _product => CoreManager.Instance.Product;
		private UserControl _view;
		private ObservableCollection<Widget> _cardsView;
		/// <summary>
		/// Filled from the list separator of the localization culture each time a log is
		/// downloaded.
		/// </summary>
		private string _delimiter = string.Empty;
		private ButtonModel _downloadWiFiLogButtonModel;
		private ButtonModel _testPcConnectionButtonModel;
		/// <summary>
		/// Each field is followed by the delimiter, so with ";" the header line ends in "Channel;".
		/// </summary>
		readonly string[] _wiFiErrorLogCsvFields = new[] { "Date", "Time", "Log ID", "Event code", "Event description", "Rsi error code", "Rssi Level", "Channel" };
		/// <summary>
		/// Completed by the FirmwareUpdateFinished event. Identification handling awaits it, so
		/// identification events wait until firmware resources are loaded.
		/// </summary>
		TaskCompletionSource<bool> FirmwareRessourcesLoaded = new TaskCompletionSource<bool>();

		/// <summary>
		/// Probed over UDP by TestPcConnection. The other hosts are probed over TCP.
		/// </summary>
		private static int NtpPort => 123;

		private static int MqttPort => 8883;

		/// <summary>
		/// The scheme prefix lets Uri.TryCreate in TestPcConnection accept the bare host name from
		/// settings as an absolute URI.
		/// </summary>
		private static string IotUrl => "https://" + Workbench.Properties.Settings.Default.IotHostName;

		/// <summary>
		/// TestPcConnection compares host keys against this value to decide whether to probe over
		/// UDP.
		/// </summary>
		private static string NtpUrl => "http://" + Workbench.Properties.Settings.Default.NtpHost;
		private static string ClmUrl => "http://" + Workbench.Properties.Settings.Default.ClmHostUrl;

		public UserControl View
		{
			get { return _view; }
			set
			{
				SetProperty(ref _view, value);
			}
		}

		public ObservableCollection<Widget> CardsView
		{
			get => _cardsView;
			set { SetProperty(ref _cardsView, value); }
		}

		public ObservableCollection<ButtonModel> PrimaryCommands { get; set; }
		public ICommand InputConfigPreviousCommand { get; internal set; }
		public ICommand InputConfigNextCommand { get; internal set; }
		public ICommand InputConfigApplyCommand { get; internal set; }
		public ICommand AssistantWifiConfigCommand { get; internal set; }
		public ICommand HideWifiDialogCommand { get; internal set; }
		public ICommand BandSelectedCommand { get; internal set; }
		public ICommand HideBandSelectCommand { get; internal set; }

		/// <summary>
		/// Created by the constructor if it is missing. It is the starting folder of the .wcf
		/// import and export file dialogs.
		/// </summary>
		readonly string WifiConfigDirectory = Workbench.Properties.Settings.Default.DataDirectory + @"\Wifi Config\";

		// A list, not a dictionary: the hosts may be the same or empty (the settings name none by default).
		readonly List<KeyValuePair<string, int>> IotPortsDictionary = new List<KeyValuePair<string, int>>
		{
			new KeyValuePair<string, int>(ClmUrl, (int)(Workbench.Properties.Settings.Default.ClmHostPort)),
			new KeyValuePair<string, int>(IotUrl, MqttPort),
			new KeyValuePair<string, int>(NtpUrl, NtpPort)
		};

		/// <summary>
		/// Working copy of the device settings. The wizard fills it from the device and the import
		/// reads it from a file. Apply, import and the band choice modify it before it is written
		/// back through _model.
		/// </summary>
		private WiFiConfig WiFiConfig { get; set; }
		/// <summary>
		/// Bound to the wizard dialog. Apply copies its fields into WiFiConfig.
		/// </summary>
		public WifiConfigurationModel WiFiWizardConfig { get; set; }

		private Views.Dialogs.WifiWizardDialog.WifiWizardDialog _wifiDialog;
		public Views.Dialogs.WifiWizardDialog.WifiWizardDialog WifiDialog
		{
			get => _wifiDialog;
			set { SetProperty(ref _wifiDialog, value); }
		}

		private WifiWizardStepModel _wifiWizardStepModel;
		public WifiWizardStepModel WifiWizardStepModel
		{
			get => _wifiWizardStepModel;
			set { SetProperty(ref _wifiWizardStepModel, value); }
		}

		private List<WifiInformation> _wifiInfoList;
		public ICommand ButtonCommand { get; internal set; }
		public List<WifiInformation> WifiInfoList
		{
			get { return _wifiInfoList; }
			set => SetProperty(ref _wifiInfoList, value);
		}

		private bool _isWifiInfoListEmpty;
		public bool IsWifiInfoListEmpty
		{
			get { return _isWifiInfoListEmpty; }
			set => SetProperty(ref _isWifiInfoListEmpty, value);
		}

		private DialogCoordinatorWrapper _dialogCoordinator;
		public DialogCoordinatorWrapper DialogCoordinator
		{
			get { return _dialogCoordinator; }
			set { SetProperty(ref _dialogCoordinator, value); }
		}

		/// <summary>
		/// Set while the wizard is shown, so a second WiFiConfig button press does not open another
		/// wizard.
		/// </summary>
		private bool _isDialogOpen;
		public bool IsDialogOpen
		{
			get => _isDialogOpen;
			internal set { SetProperty(ref _isDialogOpen, value); }
		}

		/// <summary>
		/// Builds the wizard step model before anything that binds to it. Every page button shares
		/// ButtonCommand and passes its ButtonText as the command parameter. The download-log
		/// button is kept aside and added later by UpdatePrimaryCommands for Mpc products only.
		/// </summary>
		public WiFiController()
		{
			WifiWizardStepModel = new WifiWizardStepModel();
			CreateWifiWizardSteps();

			AssistantWifiConfigCommand = new RelayCommand<object>(x =>
			{
				AssistantWifiConfig();
			});
			HideWifiDialogCommand = new RelayCommand<object>(x =>
			{
				HideWifiDialog();

			});
			HideBandSelectCommand = new RelayCommand<object>(x =>
			{
				HideBandSelectDialogAsync();
			});
			BandSelectedCommand = new RelayCommand<object>(x =>
			{
				HandleBandSelectedCommand(x);
			});
			InputConfigPreviousCommand = new RelayCommand<object>(x =>
			{
				HandleInputConfigPreviousCommand();
			});
			InputConfigNextCommand = new RelayCommand<object>(x =>
			{
				HandleInputConfigNextCommand();
			});
			InputConfigApplyCommand = new RelayCommand<object>(async x =>
			{
				await HandleInputConfigApplyCommandAsync();
			});
			ButtonCommand = new RelayCommand<object>(async x =>
			{
				await HandleButtonCommandAsync(x);
			});

			_testPcConnectionButtonModel = new ButtonModel()
			{
				Text = ButtonText.WiFiTestPcConnection,
				IconResource = "CloudQuestion",
				Command = ButtonCommand,
				Tooltip = TooltipText.WiFiTestPcConnectionTooltip
			};

			_downloadWiFiLogButtonModel = new ButtonModel()
			{
				Text = ButtonText.WiFiLog,
				IconResource = "DownloadFile",
				Command = ButtonCommand,
				Tooltip = TooltipText.DownloadWiFiEventLogToolTip
			};

			PrimaryCommands = new ObservableCollection<ButtonModel> {
				_testPcConnectionButtonModel,
				new ButtonModel()
				{
					Text = ButtonText.WiFiImport,
					IconResource = "ImportFile",
					Command = ButtonCommand,
					Tooltip = TooltipText.WiFiImportTooltip
				},
				new ButtonModel()
				{
					Text = ButtonText.WiFiExport,
					IconResource = "ExportFile",
					Command = ButtonCommand,
					Tooltip = TooltipText.WiFiExportTooltip
				}
			 };

			if (!Directory.Exists(WifiConfigDirectory))
			{
				Directory.CreateDirectory(WifiConfigDirectory);
			}

			_model = new WiFiModel(ButtonCommand);

			// Lets the model receive the aggregator's events directly.
			WBMainWindowController.Instance.EventAggregator.AddListener(_model);

			CardsView = new ObservableCollection<Widget>();

			CardsView = _model.GetWidgets();

			// The view is created last so it binds to a controller whose commands, buttons and
			// widgets already exist.
			View = new Workbench.Views.SIC.WiFiView(this);
		}

		/// <summary>
		/// Casts the command parameter to ButtonText and dispatches on it, but only when the
		/// product is configured; otherwise a not-configured message is shown. Loss of connection
		/// to the hoist goes to the shared connection handler. Any other error is logged and shown
		/// with the action's name. WiFiReset has no action here.
		/// </summary>
		private async Task HandleButtonCommandAsync(object x)
		{
			try
			{
				if (_product.IsConfigured())
				{
					GMLog.Info($"Button {(ButtonText)x} pressed.");
					switch ((ButtonText)x)
					{
						case ButtonText.WiFiReset:
							break;
						case ButtonText.WiFiTestPcConnection:
							// The individual hosts are probed only when the general internet check
							// succeeds.
							if (await ConnectivityHelper.CheckForInternetConnectionAsync(3000))
							{
								await TestPcConnection();
							}
							else
							{
								ShowNoInternetMessage();
							}
							break;
						case ButtonText.WiFiImport:
							ShowImportPrompt(x);
							break;
						case ButtonText.WiFiExport:
							ShowExportPrompt(x);
							break;
						case ButtonText.WiFiConfig:
							// The wizard is already on screen, so the press is ignored.
							if (IsDialogOpen)
							{
								break;
							}
							AssistantWifiConfig();
							break;
						case ButtonText.WiFiLog:
							ShowDownloadWiFiErrorLogPrompt(x);
							break;
					}
				}
				else
				{
					WBMainWindowController.Instance.InvokeDialogMessage((ButtonText)x, DialogMessage.ProductNotConfiguredMessage);
				}
			}
			catch (NoResponseException e)
			{
				CoreManager.Instance.HandleNoConnectionToHoist(false, e);
			}
			catch (Exception e)
			{
				var msg = $"An error occoured on action: {(ButtonText)x}";
				GMLog.Error(msg,
					e);
				WBMainWindowController.Instance.InvokeDialogMessage(msg, e.Message);
			}
		}
		/// <summary>
		/// Passes the import as a callback to the confirm-or-cancel dialog rather than starting it
		/// directly.
		/// </summary>
		private void ShowImportPrompt(object x)
		{
			WBMainWindowController.Instance.InvokeDialogMessageWithCancel((ButtonText)x,
				DialogMessage.WiFiImportSettingsPromt,
				() => ImportConfigurationAsync());
		}

		private void ShowExportPrompt(object x)
		{
			WBMainWindowController.Instance.InvokeDialogMessageWithCancel((ButtonText)x,
				DialogMessage.WiFiExportSettingsPromt,
				() => ExportConfiguration());
		}

		private void ShowDownloadWiFiErrorLogPrompt(object x)
		{
			WBMainWindowController.Instance.InvokeDialogMessageWithCancel((ButtonText)x,
				DialogMessage.DownloadWiFiEventLogPrompt,
				() => DownloadWiFiErrorLog());
		}
		/// <summary>
		/// Reads the current settings from the device and converts them into the wizard model.
		/// Auto-band support is taken from the Mpc feature if the product has it, otherwise from
		/// the third-generation feature, and is false when the product has neither. With auto-band
		/// the wizard shows the dual band whatever band is stored.
		/// </summary>
		private void AssistantWifiConfig()
		{
			WiFiConfig = _model.GetWiFiConfig();
			var autoband = false;

			if (_product.HasFeature<IWiFiMpc>())
			{
				autoband = _product.GetFeature<IWiFiMpc>().IsAutoBandSupported();
			}
			else if(_product.HasFeature<IWiFiThirdGen>())
			{
				autoband = _product.GetFeature<IWiFiThirdGen>().IsAutoBandSupported();
			}
			var band = autoband ? WifiBand.WIFI_BAND_DUAL : WiFiConfig.Band;
			var ssid = WiFiConfig.Ssid;
			var hoistip = WiFiConfig.IPSettings.Address;
			var config = (WiFiConfig.IPSettings.Dhcp.Value) ? WiFiIpConf.Dhcp : WiFiIpConf.Static;

			WiFiWizardConfig = new WifiConfigurationModel(
				band,
				ssid,
				hoistip,
				config,
				WiFiConfig.IPSettings.Netmask,
				WiFiConfig.IPSettings.Gateway,
				WiFiConfig.IPSettings.PreferredDns,
				WiFiConfig.IPSettings.AlternativeDns,
				WiFiConfig.ProtectionMode,
				WiFiConfig.WpaPsk,
				WiFiConfig.EapMethod,
				WiFiConfig.EapUserName,
				WiFiConfig.EapPassword,
				autoband);

			// Set before the dialog is shown so the WiFiConfig button guard takes effect at once.
			IsDialogOpen = true;
			WifiDialog = new Views.Dialogs.WifiWizardDialog.WifiWizardDialog(this);
			// The steps are rebuilt so each opening starts from the same four fresh steps.
			CreateWifiWizardSteps();
			WifiWizardStepModel.DrawSteps();
			DialogCoordinator = new DialogCoordinatorWrapper(WBMainWindowController.Instance);
			DialogCoordinator.ShowMetroDialogAsync(WBMainWindowController.Instance, WifiDialog);
		}
		/// <summary>
		/// Defines the four wizard steps, numbered "1" to "4", with titles localized from
		/// resources. Their colour and font start empty, the step image is collapsed, and the steps
		/// are drawn right away.
		/// </summary>
		private void CreateWifiWizardSteps()
		{
			WifiWizardStepModel.Steps = new ObservableCollection<WifiWizardStep>()
			{
				new WifiWizardStep
				{
					Title = Resources.ResourceManager.GetString(nameof(Resources.NetworkInfo)),
					Status = new WifiWizardStepStatus
					{
						BackgroundColor = string.Empty,
						FontFamily = string.Empty,
						Content = "1"
					}
				},
				new WifiWizardStep
				{
					Title = Resources.ResourceManager.GetString(nameof(Resources.Authentication)),
					Status = new WifiWizardStepStatus
					{
						BackgroundColor = string.Empty,
						FontFamily = string.Empty,
						Content = "2"
					}
				},
				new WifiWizardStep
				{
					Title = Resources.ResourceManager.GetString(nameof(Resources.IpSettings)),
					Status = new WifiWizardStepStatus
					{
						BackgroundColor = string.Empty,
						FontFamily = string.Empty,
						Content = "3"
					}
				},
				new WifiWizardStep
				{
					Title = Resources.ResourceManager.GetString(nameof(Resources.DnsSettings)),
					Status = new WifiWizardStepStatus
					{
						BackgroundColor = string.Empty,
						FontFamily = string.Empty,
						Content = "4"
					}
				}
			};
			WifiWizardStepModel.ImageVisibility = WifiWizardStepModel.Visibility.Collapsed.ToString();
			WifiWizardStepModel.DrawSteps();
		}

		/// <summary>
		/// Hides the step image before moving forward so it does not remain from the previous step.
		/// </summary>
		private void HandleInputConfigNextCommand()
		{
			WifiWizardStepModel.ImageVisibility = WifiWizardStepModel.Visibility.Collapsed.ToString();
			WifiWizardStepModel.ShowNextStep(visible: true);
		}

		private void HandleInputConfigPreviousCommand()
		{
			WifiWizardStepModel.ImageVisibility = WifiWizardStepModel.Visibility.Collapsed.ToString();
			WifiWizardStepModel.ShowPreviousStep();
		}

		/// <summary>
		/// Stops polling before the write so the poll loop does not query the device while its
		/// settings change, then closes the wizard. The copy and write run on a worker thread.
		/// Afterwards the model is rebuilt, polling is restarted and the device is told to connect.
		/// Errors are reported the same way as for button actions.
		/// </summary>
		private async Task HandleInputConfigApplyCommandAsync()
		{
			StopPolling();
			HideWifiDialog();

			await Task.Run(() =>
			{
				try
				{
					WBMainWindowController.Instance.InvokeDialogMessageWithProgress(ButtonText.WiFiConfig, DialogMessage.WifiApplyConfigProgressMessage);
					WiFiConfig.Band = WiFiWizardConfig.Band;
					WiFiConfig.Ssid = WiFiWizardConfig.SSID;
					WiFiConfig.WpaPsk = WiFiWizardConfig.WpaKey;
					WiFiConfig.EapPassword = WiFiWizardConfig.EapPassword;
					WiFiConfig.EapUserName = WiFiWizardConfig.EapUsername;
					WiFiConfig.EapMethod = WiFiWizardConfig.WifiEapMethod;
					WiFiConfig.ProtectionMode = WiFiWizardConfig.WifiProtectionMode;
					WiFiConfig.NtpHost = Workbench.Properties.Settings.Default.NtpHost;
					// In DHCP mode the address, netmask and gateway are all 0.0.0.0. With
					// automatic DNS both DNS entries are 0.0.0.0. For example, a static address
					// with automatic DNS keeps the wizard's address, subnet and gateway and sends
					// zeroed DNS servers.
					var ipsettings = new IpSettings(
					 (WiFiWizardConfig.IpConfigMode == WiFiIpConf.Dhcp),
					 WiFiWizardConfig.IpConfigMode == WiFiIpConf.Dhcp ? new IPAddress(0) : WiFiWizardConfig.HoistIp,
					 WiFiWizardConfig.IpConfigMode == WiFiIpConf.Dhcp ? new IPAddress(0) : WiFiWizardConfig.Subnet,
					 WiFiWizardConfig.IpConfigMode == WiFiIpConf.Dhcp ? new IPAddress(0) : WiFiWizardConfig.Gateway,
					 WiFiWizardConfig.DnsMode != DNSMode.Automatic ? WiFiWizardConfig.DnsAddressOne : new IPAddress(0),
					 WiFiWizardConfig.DnsMode != DNSMode.Automatic ? WiFiWizardConfig.DnsAddressTwo : new IPAddress(0));
					WiFiConfig.IPSettings = ipsettings;
					// The device id and the host names and ports come from the hoist serial number
					// and the application settings, not from the wizard. Clearing ManualBand marks
					// the band as not chosen by hand.
					WiFiConfig.DeviceId = _model.GetHoistProductInfo().HoistSerialNumber.ToString();
					WiFiConfig.HostNameClm = Workbench.Properties.Settings.Default.ClmHostUrl;
					WiFiConfig.HostNameIot = Workbench.Properties.Settings.Default.IotHostName;
					WiFiConfig.HostPort = Workbench.Properties.Settings.Default.ClmHostPort;
					WiFiConfig.ClientPorts = new ClientPorts(Workbench.Properties.Settings.Default.ClientPort, Workbench.Properties.Settings.Default.ClientPortRange);
					WiFiConfig.ManualBand = false;

					_model.SetWiFiConfig(WiFiConfig);
					// A new model replaces the old one so the widgets rebuilt by UpdateModel
					// reflect the settings just written.
					_model = new WiFiModel(ButtonCommand);
					UpdateModel();
					StartPolling();
					_model.TriggerConnection();
					WBMainWindowController.Instance.InvokeDialogMessage(ButtonText.WiFiConfig, DialogMessage.WifiApplyConfigSuccessMessage);
				}
				catch (NoResponseException e)
				{
					CoreManager.Instance.HandleNoConnectionToHoist(false, e);
				}
				catch (Exception e)
				{
					string message = "An error occoured while configuring wifi";
					GMLog.Error(message, e);
					WBMainWindowController.Instance.InvokeDialogMessage(message, e.Message);
				}
			});
		}
		/// <summary>
		/// Clears the open flag before the hide animation so the guard is released even if hiding
		/// is slow.
		/// </summary>
		private async void HideWifiDialog()
		{
			IsDialogOpen = false;
			await DialogCoordinator.HideMetroDialogAsync(WBMainWindowController.Instance, WifiDialog);
		}
		/// <summary>
		/// Probes each host/port pair in turn. It resolves the host by DNS, takes the first
		/// address, opens a socket to it and closes it again, recording the port as passed or
		/// failed. The result is shown in the bottom notification flyout and logged, and the method
		/// returns true only when no probe failed.
		/// </summary>
		private async Task<bool> TestPcConnection()
		{
			Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			var result = false;
			try
			{
				List<int> failedPorts = new List<int>();
				List<int> okPorts = new List<int>();
				BottomNotificationFlyoutExtension.ShowNotificationFlyout($"{NotificationMessage.ClmPcConnectingMessage.ToLocalString()}...", true, NotificationStatus.Default);
				try
				{
					foreach (var kvp in IotPortsDictionary)
					{
						var hostEntry = new IPHostEntry();
						IPAddress ipAddress = new IPAddress(0);
						if (Uri.TryCreate(kvp.Key, UriKind.Absolute, out var result2))
						{
							hostEntry = Dns.GetHostEntry(result2.DnsSafeHost);
							ipAddress = hostEntry.AddressList[0];
						}
						if ((ipAddress != null) && ipAddress.ToString() != "0.0.0.0")
						{
							try
							{
								await Task.Run(() =>
								{
									if (kvp.Key == NtpUrl)
									{
										socket = new(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
									}
									else
									{
										socket = new(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
									}
									socket.Connect(ipAddress, kvp.Value);
									socket.Close();
									okPorts.Add(kvp.Value);
								});
							}
							catch (Exception)
							{
								failedPorts.Add(kvp.Value);
								// A failure on the last entry rethrows; earlier failures move on
								// to the next entry. Both ways end in the outer handler. For
								// example, if the CLM port fails while IoT and NTP pass, the loop
								// finishes and the check below throws, so the flyout reads "The
								// following ports are closed: " followed by the CLM port.
								if (kvp.Key.Equals(IotPortsDictionary.Last().Key))
								{
									throw;
								}
								continue;
							}
						}
					}
					if (failedPorts.Count > 0)
					{
						throw new InvalidOperationException("One or more ports could not be reached.");
					}
					GMLog.Info("Port check OK for ports: " + string.Join(",", okPorts));
					result = true;
					BottomNotificationFlyoutExtension.ShowNotificationFlyout(
					   NotificationMessage.ClmPcConnectSuccessMessage.ToLocalString(),
					   false,
					   NotificationStatus.Success,
					   new ButtonModel()
					   {
						   Text = ButtonText.Dismiss,
						   Command = WBMainWindowController.Instance.DismissBottomNotificationCommand
					   });
					result = true;
					return result;
				}
				catch (Exception e)
				{
					// result is still false here, so every failure path returns false.
					string logMessage = "The following ports are closed: ";
					string portMessage = string.Join(",", failedPorts);
					BottomNotificationFlyoutExtension.ShowNotificationFlyout(
					   NotificationMessage.ClmPcConnectFailureMessage.ToLocalString() + "\n\n" + logMessage + portMessage + "\n",
					   false,
					   NotificationStatus.Error,
					   new ButtonModel()
					   {
						   Text = ButtonText.Dismiss,
						   Command = WBMainWindowController.Instance.DismissBottomNotificationCommand
					   });
					GMLog.Error(logMessage + portMessage, e);
					return result;
				}
			}
			finally
			{
				// Closes whichever socket the loop assigned last, or the initial one if no probe
				// ran.
				socket.Close();
			}
		}
		private void ShowNoInternetMessage()
		{
			BottomNotificationFlyoutExtension.ShowNotificationFlyout(
			   NotificationMessage.NoInternetConnection.ToLocalString(),
			   false,
			   NotificationStatus.Error,
			   new ButtonModel()
			   {
				   Text = ButtonText.Dismiss,
				   Command = WBMainWindowController.Instance.DismissBottomNotificationCommand
			   });
		}
		/// <summary>
		/// Hides the band choice dialog stored by ShowImportWiFiConfigBandPrompt.
		/// </summary>
		private async void HideBandSelectDialogAsync()
		{
			await DialogManager.HideMetroDialogAsync((MetroWindow)Application.Current.MainWindow, _bandImportDialog);
		}
		/// <summary>
		/// The parameter is the chosen radio label. It is mapped back to a WifiBand through the
		/// enum's description attribute, the same text ShowImportWiFiConfigBandPrompt used for the
		/// labels. A parsed band is written into the imported WiFiConfig and the import goes on. An
		/// unparsable label ends the import with a failure message.
		/// </summary>
		private async void HandleBandSelectedCommand(object x)
		{
			try
			{
				HideBandSelectDialogAsync();
			}
			catch (Exception e)
			{
				GMLog.Error("Failed to hide dialog", e);
			}
			if (Workbench.Extensions.EnumExtensions.TryFromDescription<Valtabex.Message.Enums.WifiBand>(x.ToString(), out Valtabex.Message.Enums.WifiBand result))
			{
				WiFiConfig.Band = result;
				await ImportAndShowProgress();
			}
			else
			{
				GMLog.Error("Failed to import Wi-Fi settings - could not parse band");
				WBMainWindowController.Instance.InvokeDialogMessage(ButtonText.Dismiss, DialogMessage.WifiImportConfigFailureMessage);
			}
		}
		/// <summary>
		/// Offers only the 2.4 GHz and 5 GHz bands, labelled with their description attributes. The
		/// dialog is given BandSelectedCommand and HideBandSelectCommand, so the import continues
		/// in HandleBandSelectedCommand.
		/// </summary>
		private async Task ShowImportWiFiConfigBandPrompt()
		{
			var radioInputDialogModel = new RadioInputDialogModel(string.Empty, BandSelectedCommand, ButtonText.WiFiImport.ToLocalString(), HideBandSelectCommand);
			radioInputDialogModel.AddRadioButton(Valtabex.Message.Enums.WifiBand.WIFI_BAND_2G4.GetCustomAttributeDescription());
			radioInputDialogModel.AddRadioButton(Valtabex.Message.Enums.WifiBand.WIFI_BAND_5G.GetCustomAttributeDescription());
			_bandImportDialog = radioInputDialogModel.GetDialog(DialogTitle.WiFiConfigTitle.ToLocalString());
			await DialogManager.ShowMetroDialogAsync((MetroWindow)Application.Current.MainWindow, _bandImportDialog, new MetroDialogSettings { AnimateHide = false });
		}
		/// <summary>
		/// Reads fresh settings from the device on a worker thread. For Gen3 it adds the device id,
		/// NTP host, IoT host and client port range from settings; for other generations it adds
		/// the CLM host and port. The result is written as indented JSON using the same IPAddress
		/// converter that the import reads with. Errors are logged and shown in a flyout.
		/// </summary>
		private async void ExportConfiguration()
		{
			System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog { InitialDirectory = WifiConfigDirectory, Filter = "WCF|*.wcf" };
			try
			{
				if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					//Export wifi-config
					await Task.Run(() =>
					{
						WiFiConfig wifiConfig = _model.GetWiFiConfig();
						if (_product.LiftGeneration == LiftGeneration.Gen3)
						{
							wifiConfig.DeviceId = _model.GetHoistProductInfo().HoistSerialNumber.ToString();
							wifiConfig.NtpHost = Workbench.Properties.Settings.Default.NtpHost;
							wifiConfig.HostNameIot = Workbench.Properties.Settings.Default.IotHostName;
							wifiConfig.ClientPorts.BasePort = Workbench.Properties.Settings.Default.ClientPort;
							wifiConfig.ClientPorts.Range = Workbench.Properties.Settings.Default.ClientPortRange;
						}
						else
						{
							wifiConfig.HostNameClm = Workbench.Properties.Settings.Default.ClmHostUrl;
							wifiConfig.HostPort = Workbench.Properties.Settings.Default.ClmHostPort;
						}
						JsonSerializerSettings jsonSerializerSettings = new();
						jsonSerializerSettings.Converters.Add(new IPAddressConverter());
						jsonSerializerSettings.Formatting = Formatting.Indented;

						using (JsonTextWriter writer = new JsonTextWriter(File.CreateText(sfd.FileName)))
							JsonSerializer.CreateDefault(jsonSerializerSettings).Serialize(writer, wifiConfig);
					});
					WBMainWindowController.Instance.InvokeDialogMessage(ButtonText.WiFiExport, DialogMessage.WifiExportConfigSuccessMessage);
				}
			}
			catch (Exception e)
			{
				GMLog.Error("Failed to export Wi-Fi settings", e);
				NotificationFlyoutExtension.ShowNotificationFlyout(NotificationMessage.WifiExportConfigFailureMessage.ToLocalString(), false, NotificationStatus.Error, new ButtonText[1]);
			}
		}
		/// <summary>
		/// Reads a .wcf file, then replaces its device id with the connected hoist's serial number.
		/// The band rules are: without a manual band choice, an auto-band product always gets the
		/// dual band; a dual band on a product without auto-band makes the user choose a band
		/// first. For example, a file with 2.4 GHz and ManualBand false imports as dual on an
		/// auto-band product. A dual file on an older product opens the band prompt.
		/// </summary>
		private async void ImportConfigurationAsync()
		{
			System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog { InitialDirectory = WifiConfigDirectory, Multiselect = false, Filter = "WCF|*.wcf" };
			if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				try
				{
					JsonSerializerSettings jsonSerializerSettings = new();
					jsonSerializerSettings.Converters.Add(new IPAddressConverter());
					jsonSerializerSettings.Formatting = Formatting.Indented;
					WiFiConfig = JsonConvert.DeserializeObject<WiFiConfig>(File.ReadAllText(ofd.FileName), jsonSerializerSettings);
					WiFiConfig.DeviceId = _model.GetHoistProductInfo().HoistSerialNumber.ToString();

					var autoband = false;
					if (_product.HasFeature<IWiFiMpc>())
					{
						autoband = _product.GetFeature<IWiFiMpc>().IsAutoBandSupported();
					}
					else if (_product.HasFeature<IWiFiThirdGen>())
					{
						autoband = _product.GetFeature<IWiFiThirdGen>().IsAutoBandSupported();
					}

					if (!WiFiConfig.ManualBand && !(WiFiConfig.Band == WifiBand.WIFI_BAND_DUAL) && autoband)
					{
						WiFiConfig.Band = WifiBand.WIFI_BAND_DUAL;
					}
					if (WiFiConfig.Band == WifiBand.WIFI_BAND_DUAL && !autoband)
					{
						await ShowImportWiFiConfigBandPrompt();
					}
					else
					{
						await ImportAndShowProgress();
					}
				}
				catch (Exception e)
				{
					GMLog.Error("Failed to import Wi-Fi settings", e);
					WBMainWindowController.Instance.InvokeDialogMessage(ButtonText.Dismiss, DialogMessage.WifiImportConfigFailureMessage);
				}
			}
		}

		/// <summary>
		/// The write path shared by the direct import and the band-choice import. Polling is
		/// stopped, the settings are written and the model is rebuilt on a worker thread, then
		/// polling restarts and success is reported.
		/// </summary>
		private async Task ImportAndShowProgress()
		{
			StopPolling();
			await Task.Run(() =>
			{
				WBMainWindowController.Instance.InvokeDialogMessageWithProgress(ButtonText.WiFiImport, DialogMessage.WifiImportConfigProgressMessage);
				_model.SetWiFiConfig(WiFiConfig);
				_model = new WiFiModel(ButtonCommand);
				UpdateModel();
			});
			StartPolling();
			WBMainWindowController.Instance.InvokeDialogMessage(ButtonText.WiFiImport, DialogMessage.WifiImportConfigSuccessMessage);
		}

		/// <summary>
		/// Runs entirely on a worker thread. The current culture is switched to the localization
		/// culture for the length of the download so the list separator and the file name match the
		/// UI language. The leading "sep=" line tells Excel which delimiter the file uses.
		/// </summary>
		private async void DownloadWiFiErrorLog()
		{
			await Task.Run(async () =>
			{
				StopPolling();

				CultureInfo oldCi = CultureInfo.CurrentCulture;
				CultureInfo.CurrentCulture = WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture;
				_delimiter = CultureInfo.CurrentCulture.TextInfo.ListSeparator;

				string csvHeader = string.Empty;
				string delimiterCsvPrefix = "sep=" + _delimiter;
				foreach (string field in _wiFiErrorLogCsvFields)
				{
					csvHeader += field + _delimiter;
				}

				var csvContent = new List<string>();
				csvContent.Add(delimiterCsvPrefix);
				csvContent.Add(csvHeader);

				await progressOverLayController.ShowLogProgressWindow(Resources.DownloadingMessage);
				try
				{
					try
					{
						// Reads every log entry from the hoist, reporting progress and accepting
						// cancellation through the progress overlay.
						var allWiFiErrorLogs = _model.GetAllWiFiErrorLogs(progressOverLayController.Handler, progressOverLayController.CancellationToken);

						foreach (var wiFiErrorLog in allWiFiErrorLogs)
						{
							if (wiFiErrorLog != null && wiFiErrorLog.LogId != InvalidLogId)
							{
								csvContent.Add(wiFiErrorLog.ToString(_delimiter));
							}
						}
					}
					catch (NoResponseException e)
					{
						CoreManager.Instance.HandleNoConnectionToHoist(false, e);
					}
					catch (OperationCanceledException)
					{
						// On cancel, the culture is restored and polling restarts, and nothing is
						// saved.
						CultureInfo.CurrentCulture = oldCi;
						StartPolling();
						return;
					}
				}
				finally
				{
					await progressOverLayController.CloseLogProgressWindow();
				}

				// Uses the localization culture's IETF tag before the old culture is restored,
				// giving a name like Log_<timestamp>_de-DE.
				string errorLogFilename = $"Log_{DateTime.Now:yyyy-MM-dd_HH-mm-ss}_{CultureInfo.CurrentCulture.IetfLanguageTag}";

				CultureInfo.CurrentCulture = oldCi;

				ulong? hoistId = _model.GetHoistProductInfo().HoistSerialNumber;

				// Dialogs are created and shown through the dispatcher because this code runs off
				// the UI thread. The starting folder is the hoist's log subfolder, created if
				// missing.
				SaveFileDialog saveFileDialog = Application.Current.Dispatcher.Invoke(() => new SaveFileDialog
				{
					InitialDirectory = Directory.CreateDirectory(string.Format("{0}\\{1}", _logDirectory, hoistId)).FullName,
					FileName = errorLogFilename,
					DefaultExt = _csvExtension,
					Filter = _csvFilter
				});

				// Only a confirmed save writes the file, selects it in Explorer and records the
				// telemetry event. Polling restarts either way.
				if (Application.Current.Dispatcher.Invoke(() => saveFileDialog.ShowDialog()) == true)
				{
					errorLogFilename = saveFileDialog.FileName;
					File.WriteAllLines(errorLogFilename, csvContent);
					Process.Start("explorer.exe", $"/select,\"{errorLogFilename}\"");
					Workbench.Core.Telemetry.TrackEvent("Downloaded Wifi log");
				}

				StartPolling();
			});
		}

		#region Update logic

		/// <summary>
		/// Refreshes the model and widgets only when the product has the Wi-Fi feature, a recent
		/// enough hoist protocol and a configuration, and no firmware update is pending. Otherwise
		/// the menu entry at index 2 is hidden. A lost connection goes to the shared handler; other
		/// errors are only logged.
		/// </summary>
		private void UpdateModel()
		{
			if (_product.HasProductFeature(ProductFeatures.WiFi) && !_product.IsHoistProtocolTooOld() && _product.IsConfigured() && !CoreManager.Instance.AnyFirmwareUpdatesPending())
			{
				try
				{
					WBMainWindowController.Instance.SetMenuVisibility(2, true);
					_model.UpdateModel();
					CardsView = _model.GetWidgets();
				}
				catch (NoResponseException e)
				{
					CoreManager.Instance.HandleNoConnectionToHoist(false, e);
				}
				catch (Exception e)
				{
					GMLog.Error("failed to update Model", e);
				}
			}
			else
			{
				WBMainWindowController.Instance.SetMenuVisibility(2, false);
			}
		}

		private static string GetLogText([CallerLineNumber] int lineNumber = 0, [CallerMemberName] string caller = null)
		{
			return $"{caller} threw exception at line {lineNumber}";
		}

		#endregion
		/// <summary>
		/// Waits until firmware resources are loaded before acting. A finished identification
		/// adjusts the buttons, rebuilds the model and widgets, disables every widget button for
		/// the ServiceAssistant profile and marks the page initialized. Polling starts only when
		/// this page is the one showing. Any other status marks the page uninitialized, hides its
		/// menu entry and stops polling.
		/// </summary>
		public async void Handle(ProductIdentificationSicEventArgs message)
		{
			await FirmwareRessourcesLoaded.Task;
			if (message.Status == IdentificationStatus.Finished)
			{
				UpdatePrimaryCommands();
				_model = new WiFiModel(ButtonCommand);
				UpdateModel();
				if (ProfileExtensions.GetProfile() == Profile.ServiceAssistant)
				{
					foreach (Widget widget in CardsView.Where(widget => widget != null))
					{
						if (widget.TitleButton != null)
						{
							widget.TitleButton.ShouldBeEnabled = false;
						}
						foreach (DataFieldModel dataFieldModel in widget.UIFields)
						{
							if (dataFieldModel.Button != null)
							{
								dataFieldModel.Button.ShouldBeEnabled = false;
							}
						}
					}
				}

				_initialized = true;
				if (WBMainWindowController.Instance.CurrentController == this)
				{
					StartPolling();
				}
				CoreManager.Instance.NotifyModelUpdated(this.GetType());
			}
			else
			{
				_initialized = false;
				WBMainWindowController.Instance.SetMenuVisibility(2, false);
				StopPolling();
			}
		}

		/// <summary>
		/// Mpc products show the download-log button first in the list; other products do not show
		/// it. The Contains checks keep it from being added twice. Changes go through the
		/// dispatcher because the bound collection belongs to the UI thread.
		/// </summary>
		private void UpdatePrimaryCommands()
		{
			if (_product.LiftGeneration == LiftGeneration.Mpc)
			{
				if (!PrimaryCommands.Contains(_downloadWiFiLogButtonModel))
				{
					Application.Current.Dispatcher.Invoke(
						delegate
						{
							PrimaryCommands.Insert(0, _downloadWiFiLogButtonModel);
						});
				}
			}
			else
			{
				if (PrimaryCommands.Contains(_downloadWiFiLogButtonModel))
				{
					Application.Current.Dispatcher.Invoke(
						delegate
						{
							PrimaryCommands.Remove(_downloadWiFiLogButtonModel);
						});
				}
			}
		}

		/// <summary>
		/// Builds the menu entry. Its label is the upper-cased header, and both its tag and target
		/// page come from this controller's type.
		/// </summary>
		HamburgerMenuGlyphItem IController.GetGlyphItem()
		{
			var item = new HamburgerMenuGlyphItem()
			{
				Glyph = "\uEC3F",
				Label = Header.ToString().ToUpper(),
				Tag = this.GetType().Name,
				TargetPageType = this.GetType()
			};

			return item;
		}

		/// <summary>
		/// Only requests cancellation. _taskRunning stays true until the loop notices the request,
		/// so a StartPolling right after this may return without starting.
		/// </summary>
		public void StopPolling()
		{
			if (_taskRunning)
			{
				GMLog.Info("Wi-Fi polling stopped.");
				cts.Cancel();
			}
		}
		/// <summary>
		/// Starts the loop only when the page is initialized and no loop is running, each time with
		/// a new token source. It awaits the loop until it ends: cancellation is expected and
		/// ignored, a lost connection stops polling and goes to the shared handler, and other
		/// errors are logged. The flag is cleared in every case.
		/// </summary>
		public async void StartPolling()
		{
			if (_initialized && !_taskRunning)
			{
				GMLog.Info("Wi-Fi polling started.");
				cts = new CancellationTokenSource();
				try
				{
					_taskRunning = true;
					await PollStatus(cts.Token);
				}
				catch (OperationCanceledException)
				{
					// Nothing to do here, this exception is thrown by design when the polling is cancelled.
				}
				catch (NoResponseException noResponseException)
				{
					StopPolling();
					CoreManager.Instance.HandleNoConnectionToHoist(false, noResponseException);
				}
				catch (Exception Exception)
				{
					GMLog.Error("Wi-Fi polling failed", Exception);
				}
				finally
				{
					_taskRunning = false;
				}
			}
		}

		/// <summary>
		/// On a worker thread, refreshes the status model and the properties about every 200 ms
		/// plus the time the refresh takes. Cancellation surfaces either from the token check or
		/// from Task.Delay, and both throw exceptions that StartPolling treats as cancellation.
		/// </summary>
		private async Task PollStatus(CancellationToken cancellationToken)
		{
			await Task.Run(async () =>
			{
				while (true)
				{
					cancellationToken.ThrowIfCancellationRequested();

					_model.UpdateStatusModel();
					_model.UpdateProperties();

					await Task.Delay(TimeSpan.FromMilliseconds(200), cancellationToken);
				}
			}, cancellationToken);
		}
		/// <summary>
		/// Only the FirmwareUpdateFinished status releases identification handling. TrySetResult
		/// makes repeated events harmless once the task is complete.
		/// </summary>
		public void Handle(ResourceUpdatesAvailableEventArgs message)
		{
			if (message.ResourceUpdateStatus == ResourceUpdateStatus.FirmwareUpdateFinished)
			{
				FirmwareRessourcesLoaded.TrySetResult(true);
			}
		}

		public void Update()
		{
		}

		/// <summary>
		/// Provides the label text for the menu entry built in GetGlyphItem.
		/// </summary>
		public ViewHeader Header => ViewHeader.WifiHeader;
	}
}
