/*
 * Bindable license entry form with a username and four license fields, validated through the
 * IDataErrorInfo indexer. Each time a binding asks about one property, the indexer checks that
 * value alone and records the message in ErrorCollection. It then raises a change for
 * ErrorCollection so views bound to it refresh. The returned text is the error the binding shows.
 * IsLicenseValid is stored separately and is not derived from these checks.
 */
using Workbench.Core;
using System.ComponentModel;
using System.Collections.Generic;

namespace Workbench.Model
{
    public class LicenseInformationModel : BindableBase, IDataErrorInfo
    {
        private string _username;
        public string Username
        {
            get { return _username; }
            set { SetProperty(ref _username, value); }
        }

        /// <summary>
        /// License fields start as empty strings and Username starts as null; both fail the blank
        /// check in the same way.
        /// </summary>
        private string _firstLicenseField = string.Empty;
        public string FirstLicenseField
        {
            get { return _firstLicenseField; }
            set { SetProperty(ref _firstLicenseField, value); }
        }

        private string _secondLicenseField = string.Empty;
        public string SecondLicenseField
        {
            get { return _secondLicenseField; }
            set { SetProperty(ref _secondLicenseField, value); }
        }

        private string _thirdLicenseField = string.Empty;
        public string ThirdLicenseField
        {
            get { return _thirdLicenseField; }
            set { SetProperty(ref _thirdLicenseField, value); }
        }

        private string _fourthLicenseField = string.Empty;
        public string FourthLicenseField
        {
            get { return _fourthLicenseField; }
            set { SetProperty(ref _fourthLicenseField, value); }
        }

        private bool _isLicenseValid;

        public bool IsLicenseValid
        {
            get { return _isLicenseValid; }
            set { SetProperty(ref _isLicenseValid, value); }
        }
        /// <summary>
        /// Maps each checked property name to its latest message; the setter is internal, so only
        /// code in this assembly can replace the dictionary.
        /// </summary>
        public Dictionary<string, string> ErrorCollection { get; internal set; }
        public LicenseInformationModel()
        {
            ErrorCollection = new Dictionary<string, string>();
        }

        public string this[string property]
        {
            get
            {
                string result = null;

                // A property name not listed below leaves result null, so it counts as valid and
                // gets no new entry.
                switch (property)
                {
                    case "Username":
                        if (string.IsNullOrWhiteSpace(Username))
                            result = "Username cannot be empty";
                        break;
                    // Checks run in order: blank, then not a valid int, then shorter than three
                    // characters. For example, "12" parses but has length 2, so it gets the length
                    // message, while "123" and "-12" pass all three checks. "9999999999" overflows
                    // int.TryParse and so gets the letters message even though it is all digits.
                    case "FirstLicenseField":
                        if (string.IsNullOrWhiteSpace(FirstLicenseField))
                            result = "Field cannot be empty";
                        else if (!int.TryParse(FirstLicenseField, out _))
                            result = "Field cannot contain lettes";
                        else if (FirstLicenseField.Length < 3)
                            result = "Field must contain 3 digits";
                        break;
                    // Same three checks, in the same order, as the first field.
                    case "SecondLicenseField":
                        if (string.IsNullOrWhiteSpace(SecondLicenseField))
                            result = "Field cannot be empty";
                        else if (!int.TryParse(SecondLicenseField, out _))
                            result = "Field cannot contain lettes";
                        else if (SecondLicenseField.Length < 3)
                            result = "Field must contain 3 digits";
                        break;
                    case "ThirdLicenseField":
                        if (string.IsNullOrWhiteSpace(ThirdLicenseField))
                            result = "Field cannot be empty";
                        else if (!int.TryParse(ThirdLicenseField, out _))
                            result = "Field cannot contain lettes";
                        else if (ThirdLicenseField.Length < 3)
                            result = "Field must contain 3 digits";
                        break;
                    case "FourthLicenseField":
                        if (string.IsNullOrWhiteSpace(FourthLicenseField))
                            result = "Field cannot be empty";
                        else if (!int.TryParse(FourthLicenseField, out _))
                            result = "Field cannot contain lettes";
                        else if (FourthLicenseField.Length < 3)
                            result = "Field must contain 3 digits";
                        break;
                }

                // Once a key is added it stays and is set to null when the value becomes valid, so
                // a null entry means the property last passed. A property that was never invalid
                // gets no entry at all.
                if (ErrorCollection.ContainsKey(property))
                    ErrorCollection[property] = result;
                else if (result != null)
                    ErrorCollection.Add(property, result);

                // Raised on every query, even when the message is unchanged.
                OnPropertyChanged(nameof(ErrorCollection));
                return result;
            }
        }

        /// <summary>
        /// The object-level error is always null; only per-property messages are reported.
        /// </summary>
        public string Error => null;
    }
}
