/*
 * Runs a delegate with the command parameter cast to T; WPF re-queries its state when
 * CommandManager suggests it.
 */
using System;
using System.Windows.Input;

namespace Workbench.Commands
{
    /// <summary>
    /// An ICommand that runs the given action with the command parameter. Always executable.
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> _execute;

        public RelayCommand(Action<T> execute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // A parameter not of type T, null included, passes default(T), e.g. 0 for int.
            _execute(parameter is T typed ? typed : default(T));
        }
    }
}
