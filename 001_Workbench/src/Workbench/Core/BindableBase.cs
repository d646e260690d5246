using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Workbench.Core
{
    /// <summary>
    /// Base of the view models and controllers: INotifyPropertyChanged with a setter that raises the event only on a change.
    /// </summary>
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Returns true only when the value changed. An equal value leaves the field as it is and
        /// raises no PropertyChanged, so bindings see no event for a no-op set.
        /// </summary>
        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
            {
                return false;
            }

            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
