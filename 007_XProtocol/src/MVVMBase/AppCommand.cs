// Our own MVVM command: an ICommand that runs an Action<object>, enabled while the optional Predicate<object> allows it.
using System;
using System.Windows.Input;

namespace MVVMBase.Command
{
    public class AppCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        public AppCommand(Action<object> execute, Predicate<object> canExecute = null)
        {
            // A null action throws here, so Execute never has to check it.
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        /// <summary>
        /// Forwards subscriptions to CommandManager.RequerySuggested, so WPF re-evaluates
        /// CanExecute on its own requery events instead of on a call from this class.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            // With no predicate the command is always enabled.
            return _canExecute == null || _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
