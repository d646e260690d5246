/*
 * Prefills the dialog from the stored registration, then revalidates whenever one of the watched
 * fields changes and publishes CanRegister for the Register button. RegisterAsync writes the name
 * and the joined licence through the registry service first. It then checks the licence with the
 * server on a worker thread and closes the dialog whether or not the server accepts it. An
 * exception keeps the dialog open with a localized error. IsBusy stops a second run and feeds
 * CanRegister.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;
using Workbench.Commands;
using Workbench.Core;
using Workbench.Enums;
using Workbench.Extensions;
using Workbench.Model;

namespace Workbench.Controllers
{
    /// <summary>
    /// View model of the licence dialog (LicenseInputDialog): the user enters the SIC username and the licence's four
    /// three-digit fields; Register stores them in the registry, asks the licence server at once (so the Settings flyout
    /// shows the expiry date) and hides the dialog. The user's rights follow from the server's answer at the next start
    /// (WBMainWindowController.SetupApplicationProfile); registering grants nothing by itself.
    /// </summary>
    public class LicenseInputController : BindableBase
    {
        /// <summary>
        /// The five model properties that Validate checks through the model's indexer. A change to
        /// any other property never triggers revalidation.
        /// </summary>
        private static readonly string[] Fields =
        {
            nameof(LicenseInformationModel.Username),
            nameof(LicenseInformationModel.FirstLicenseField),
            nameof(LicenseInformationModel.SecondLicenseField),
            nameof(LicenseInformationModel.ThirdLicenseField),
            nameof(LicenseInformationModel.FourthLicenseField),
        };

        /// <summary>
        /// May be null; Hide then does nothing.
        /// </summary>
        private readonly ICommand _hide;
        private readonly IRegistryService _registryService;

        public LicenseInputController(ICommand hide) : this(hide, new RegistryService())
        {
        }

        public LicenseInputController(ICommand hide, IRegistryService registryService)
        {
            _hide = hide;
            _registryService = registryService ?? throw new ArgumentNullException(nameof(registryService));

            LicenseInformation = new LicenseInformationModel();
            // A failed read of the stored registration is only logged, so the dialog still opens,
            // with empty fields.
            UserAuthenticationData registered = null;
            try
            {
                registered = AuthenticationController.GetUserRegistryData(_registryService);
            }
            catch (Exception ex)
            {
                GMLog.Error("Could not read the SIC registration", ex);
            }

            if (registered != null)
            {
                LicenseInformation.Username = registered.Name;
                // The stored licence is used only when it splits into exactly four parts.
                // "123-456-789-012" fills all four fields, while "123-456" or a null licence
                // leaves them empty but keeps the username.
                string[] parts = (registered.License ?? string.Empty).Split('-');
                if (parts.Length == 4)
                {
                    LicenseInformation.FirstLicenseField = parts[0];
                    LicenseInformation.SecondLicenseField = parts[1];
                    LicenseInformation.ThirdLicenseField = parts[2];
                    LicenseInformation.FourthLicenseField = parts[3];
                }
            }

            // The prefill above runs before this subscription, so Validate is called once by hand
            // to set IsLicenseValid for the loaded values.
            LicenseInformation.PropertyChanged += LicenseInformation_PropertyChanged;
            Validate();

            // The async lambda is not awaited by the command, so errors during registration are
            // caught inside RegisterAsync.
            RegisterCommand = new RelayCommand<object>(async x => await RegisterAsync());
            CancelCommand = new RelayCommand<object>(x => Hide());
        }

        public LicenseInformationModel LicenseInformation { get; }

        public ICommand RegisterCommand { get; }

        public ICommand CancelCommand { get; }

        private bool _isBusy;
        public bool IsBusy
        {
            get => _isBusy;
            private set
            {
                // CanRegister depends on IsBusy, so its change is announced only when IsBusy
                // actually changed.
                if (SetProperty(ref _isBusy, value))
                {
                    OnPropertyChanged(nameof(CanRegister));
                }
            }
        }

        /// <summary>Every field is valid and no registration is running.</summary>
        public bool CanRegister => LicenseInformation.IsLicenseValid && !IsBusy;

        private string _message = string.Empty;
        public string Message
        {
            get => _message;
            private set => SetProperty(ref _message, value);
        }

        /// <summary>The licence as it is registered: the four fields joined with '-'.</summary>
        public string License => string.Join("-",
            LicenseInformation.FirstLicenseField?.Trim(),
            LicenseInformation.SecondLicenseField?.Trim(),
            LicenseInformation.ThirdLicenseField?.Trim(),
            LicenseInformation.FourthLicenseField?.Trim());

        private void LicenseInformation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Fields.Contains(e.PropertyName))
            {
                Validate();
            }
        }

        private bool Validate()
        {
            // Valid only when the indexer returns null for all five fields and each licence field,
            // trimmed, is exactly three digits. The result is also written to IsLicenseValid, and
            // CanRegister is announced so bindings update.
            bool valid = Fields.All(field => LicenseInformation[field] == null)
                && new[]
                {
                    LicenseInformation.FirstLicenseField,
                    LicenseInformation.SecondLicenseField,
                    LicenseInformation.ThirdLicenseField,
                    LicenseInformation.FourthLicenseField,
                }.All(IsThreeDigits);

            LicenseInformation.IsLicenseValid = valid;
            OnPropertyChanged(nameof(CanRegister));
            return valid;
        }

        private static bool IsThreeDigits(string field)
        {
            // Null becomes empty and fails the length check. " 123 " passes after trimming, while
            // "12a" and "1234" fail; only '0' to '9' count as digits.
            string value = field?.Trim() ?? string.Empty;
            return value.Length == 3 && value.All(c => c >= '0' && c <= '9');
        }

        private async Task RegisterAsync()
        {
            // Ignores a second invocation while a registration is still running.
            if (IsBusy)
            {
                return;
            }

            // Checked again because the command can run without going through CanRegister. On
            // failure a localized prompt is shown and nothing is stored.
            if (!Validate())
            {
                Message = DialogMessage.LicenseInputMessage.ToLocalString();
                return;
            }

            IsBusy = true;
            Message = DialogMessage.LicenseRegisteringMessage.ToLocalString();
            try
            {
                string name = LicenseInformation.Username.Trim();
                string license = License;

                // Stored before the server check, so the registration stays in place if the server
                // rejects it or the request throws.
                AuthenticationController.RegisterLocalUser(_registryService, name, license);
                GMLog.Info($"SIC licence {license} registered for {name}");

                // Runs on a pool thread to keep the dialog responsive, with its own HttpClient
                // that is disposed afterwards.
                bool accepted = await Task.Run(() =>
                {
                    using (var httpClient = new HttpClient())
                    {
                        return AuthenticationController.AuthenticateLocalUser(httpClient, _registryService);
                    }
                });

                // A rejection is only logged; the dialog still closes.
                if (!accepted)
                {
                    GMLog.Warn($"The SIC licence {license} was registered, but the licence server did not accept it");
                }

                Message = string.Empty;
                Hide();
            }
            catch (Exception ex)
            {
                GMLog.Error("Could not register the SIC licence", ex);
                // The exception text is inserted into the localized failure message.
                Message = string.Format(DialogMessage.LicenseRegistrationFailedMessage.ToLocalString(), ex.Message);
            }
            finally
            {
                // Reset in finally, so Register becomes available again after an error.
                IsBusy = false;
            }
        }

        private void Hide()
        {
            // The hide command runs only if it can execute with a null parameter.
            if (_hide != null && _hide.CanExecute(null))
            {
                _hide.Execute(null);
            }
        }
    }
}
