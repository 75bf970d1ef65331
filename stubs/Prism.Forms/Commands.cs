// Stands in for Prism (Prism.Forms): DelegateCommand and DelegateCommand<T>, ICommands over a
// delegate with an optional can-execute test.
using System;
using System.Windows.Input;

namespace Prism.Commands
{
    public abstract class DelegateCommandBase : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public abstract bool CanExecute(object parameter);

        public abstract void Execute(object parameter);

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }

    public class DelegateCommand : DelegateCommandBase
    {
        private readonly Action _executeMethod;
        private readonly Func<bool> _canExecuteMethod;

        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod = null)
        {
            _executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
            _canExecuteMethod = canExecuteMethod;
        }

        public override bool CanExecute(object parameter) => _canExecuteMethod?.Invoke() ?? true;

        public override void Execute(object parameter) => _executeMethod();
    }

    public class DelegateCommand<T> : DelegateCommandBase
    {
        private readonly Action<T> _executeMethod;
        private readonly Func<T, bool> _canExecuteMethod;

        /// <summary>
        /// Any T is accepted here, unlike Prism, whose constructor throws InvalidCastException when
        /// T is a value type that is not Nullable.
        /// </summary>
        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod = null)
        {
            _executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
            _canExecuteMethod = canExecuteMethod;
        }

        public override bool CanExecute(object parameter) => _canExecuteMethod?.Invoke(Cast(parameter)) ?? true;

        public override void Execute(object parameter) => _executeMethod(Cast(parameter));

        // A null parameter gives default(T), so a command over a value type can be run with null.
        private static T Cast(object parameter) => parameter == null ? default(T) : (T)parameter;
    }
}
