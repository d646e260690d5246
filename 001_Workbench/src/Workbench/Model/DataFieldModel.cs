/*
 * Every property stores its value through BindableBase.SetProperty, so reassigning any key, value,
 * icon or button slot notifies bound views. Slots that are not set stay null.
 */
using MahApps.Metro.IconPacks;
using System;
using Workbench.Core;

namespace Workbench.Model
{
    /// <summary>
    /// A datafield is a key/value pair with optional second and third key/value pairs,
    /// an icon, an icon resource and up to four buttons.
    /// </summary>
    public class DataFieldModel : BindableBase
    {
        /// <summary>
        /// The first key is typed object and can hold any value, while SecondKey and ThirdKey
        /// accept only enum members.
        /// </summary>
        private object _key;

        public object Key
        {
            get { return _key; }
            set { SetProperty(ref _key, value); }
        }

        private string _keyAddon;
        public string KeyAddon
        {
            get { return _keyAddon; }
            set { SetProperty(ref _keyAddon, value); }
        }

        private object _value;

        public object Value
        {
            get { return _value; }
            set { SetProperty(ref _value, value); }
        }

        /// <summary>
        /// Computed from Value on every read and never raised as a change of its own. It throws
        /// NullReferenceException while Value is null.
        /// </summary>
        public Type ValueType
        {
            get { return Value.GetType(); }
        }

        private Enum _secondKey;

        public Enum SecondKey
        {
            get { return _secondKey; }
            set { SetProperty(ref _secondKey, value); }
        }

        private object _secondValue;

        public object SecondValue
        {
            get { return _secondValue; }
            set { SetProperty(ref _secondValue, value); }
        }
        private Enum _thirdKey;

        public Enum ThirdKey
        {
            get { return _thirdKey; }
            set { SetProperty(ref _thirdKey, value); }
        }

        private object _thirdValue;

        public object ThirdValue
        {
            get { return _thirdValue; }
            set { SetProperty(ref _thirdValue, value); }
        }

        /// <summary>
        /// Icon holds a MahApps pack icon object, while IconResource below holds a resource name
        /// string; the two are separate slots.
        /// </summary>
        private PackIconBase _icon;

        public PackIconBase Icon
        {
            get { return _icon; }
            set { SetProperty(ref _icon, value); }
        }

        private string _iconResource;
        public string IconResource
        {
            get { return _iconResource; }
            set { SetProperty(ref _iconResource, value); }
        }

        /// <summary>
        /// Button slots are independent of each other. For example, SecondButton can be set while
        /// Button stays null.
        /// </summary>
        private ButtonModel _button;

        public ButtonModel Button
        {
            get { return _button; }
            set { SetProperty(ref _button, value); }
        }
        private ButtonModel _secondButton;
        public ButtonModel SecondButton
        {
            get { return _secondButton; }
            set { SetProperty(ref _secondButton, value); }
        }

        private ButtonModel _thirdButton;
        public ButtonModel ThirdButton
        {
            get { return _thirdButton; }
            set { SetProperty(ref _thirdButton, value); }
        }

        private ButtonModel _fourthButton;
        public ButtonModel FourthButton
        {
            get { return _fourthButton; }
            set { SetProperty(ref _fourthButton, value); }
        }
    }
}
