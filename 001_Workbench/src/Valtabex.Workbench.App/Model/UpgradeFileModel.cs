/*
 * Holds the fields of a hoist upgrade file as bindable properties, so that views can bind to them
 * and receive change notifications through BindableBase.SetProperty. GenerateEmptyFileModel is the
 * usual starting point: it returns an instance whose strings are empty and whose lists exist, so
 * callers can bind to the model or add entries without null checks. Parameters, Counters and
 * Constraints share one entry shape: a DestinationAddress paired with two integers. The model only
 * stores values; nothing here parses or checks them against one another.
 */
using System;
using System.Collections.Generic;
using Workbench.Core;

namespace Workbench.Model
{
    public class UpgradeFileModel : BindableBase
    {
        #region Properties

        /// <summary>
        /// Kept as plain text; no format or length is enforced when it is set.
        /// </summary>
        private string _checksum;
        /// <summary>
        /// String value
        /// </summary>
        public string Checksum
        {
            get => _checksum;
            set => SetProperty(ref _checksum, value);
        }

        private string _hoistType;
        /// <summary>
        /// One char. values: H (HomeLine), L150 (TriLift L150), L200 (TriLift L200), L300 (TriLift L300), L450 (TriLift L450)
        /// </summary>
        public string HoistType
        {
            get => _hoistType;
            set => SetProperty(ref _hoistType, value);
        }

        private string _serialNumber;
        /// <summary>
        /// 10 digit value which starts at the bottom of the cabinet of the hoist and is marked with SN
        /// </summary>
        public string SerialNumber
        {
            get => _serialNumber;
            set => SetProperty(ref _serialNumber, value);
        }

        /// <summary>
        /// The setter does not clamp, so callers must keep the value within the documented 0-255
        /// range themselves.
        /// </summary>
        private int _revision;
        /// <summary>
        /// 0-255
        /// </summary>
        public int Revision
        {
            get => _revision;
            set => SetProperty(ref _revision, value);
        }

        private string _upgradeSerialNumber;
        public string UpgradeSerialNumber
        {
            get => _upgradeSerialNumber;
            set => SetProperty(ref _upgradeSerialNumber, value);
        }

        /// <summary>
        /// Stored as a string and never parsed here, so a malformed date is accepted as it is.
        /// </summary>
        private string _expireDate;
        /// <summary>
        /// in format YYYYMMDD
        /// </summary>
        public string ExpireDate
        {
            get => _expireDate;
            set => SetProperty(ref _expireDate, value);
        }

        private string _password;
        public string Password
        {
            get => _password;
            set => SetProperty(ref _password, value);
        }

        private string _confirmPassword;
        public string ConfirmPassword
        {
            get => _confirmPassword;
            set => SetProperty(ref _confirmPassword, value);
        }

        private string _orderNumber;
        public string OrderNumber
        {
            get => _orderNumber;
            set => SetProperty(ref _orderNumber, value);
        }

        /// <summary>
        /// A string that is set apart from the Parameters list; nothing here keeps it equal to
        /// Parameters.Count.
        /// </summary>
        private string _numberOfParameters;
        public string NumberOfParameters
        {
            get => _numberOfParameters;
            set => SetProperty(ref _numberOfParameters, value);
        }

        /// <summary>
        /// Each entry is a DestinationAddress followed by two integers; Counters and Constraints
        /// use the same tuple shape.
        /// </summary>
        private List<Tuple<Valtabex.Message.Enums.DestinationAddress, int, int>> _parameters;
        public List<Tuple<Valtabex.Message.Enums.DestinationAddress, int, int>> Parameters
        {
            get => _parameters;
            set => SetProperty(ref _parameters, value);
        }

        private List<Tuple<Valtabex.Message.Enums.DestinationAddress, int, int>> _counters;
        public List<Tuple<Valtabex.Message.Enums.DestinationAddress, int, int>> Counters
        {
            get => _counters;
            set => SetProperty(ref _counters, value);
        }

        /// <summary>
        /// The setter assigns the field directly instead of going through SetProperty, so replacing
        /// this list raises no change notification.
        /// </summary>
        private List<Tuple<Valtabex.Message.Enums.DestinationAddress, int, int>> _constraints;
        public List<Tuple<Valtabex.Message.Enums.DestinationAddress, int, int>> Constraints
        {
            get => _constraints;
            set => _constraints = value;
        }

        #endregion

        /// <summary>
        /// Factory for a blank model whose values are safe to bind to, with Revision starting at 0.
        /// </summary>
        public static UpgradeFileModel GenerateEmptyFileModel()
        {
            // Each call creates three new lists, so two models made by this factory never share a
            // list.
            return new UpgradeFileModel()
            {
                Checksum = string.Empty,
                HoistType = string.Empty,
                Revision = 0,
                SerialNumber = string.Empty,
                UpgradeSerialNumber = string.Empty,
                ExpireDate = string.Empty,
                Password = string.Empty,
                ConfirmPassword = string.Empty,
                OrderNumber = string.Empty,
                NumberOfParameters = string.Empty,
                Parameters = new List<Tuple<Valtabex.Message.Enums.DestinationAddress, int, int>>(),
                Counters = new List<Tuple<Valtabex.Message.Enums.DestinationAddress, int, int>>(),
                Constraints = new List<Tuple<Valtabex.Message.Enums.DestinationAddress, int, int>>()
            };
        }
    }
}
