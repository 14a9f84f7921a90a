/*
 * Wraps a delegate as a System.Windows.Input ICommand, in a generic form that casts the command
 * parameter to T and a parameterless form that ignores it. Each form keeps its enabled state in a
 * field. Setting CanExecute raises CanExecuteChanged only when the value actually flips, and the
 * interface's CanExecute reports that flag whatever parameter is passed, so callers enable or
 * disable the command by assigning the property.
 */
using System;
using System.Windows.Input;

namespace Zaltalor.Framework.UI
{
    public class CustomCommand<T> : ICommand
    {
        private bool _canExecute;

        private Action<T> _executeAction;
        
        /// <summary>
        /// Starts disabled unless canExecute is passed as true; the field is written directly, so
        /// construction raises no CanExecuteChanged.
        /// </summary>
        public CustomCommand(Action<T> action, bool canExecute = false)
        {
            ExecuteAction = action;
            _canExecute = canExecute;
        }

        public bool CanExecute
        {
            get => _canExecute;
            set
            {
                if (_canExecute == value)
                    return;
                
                _canExecute = value;
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public Action<T> ExecuteAction
        {
            get => _executeAction;
            set
            {
                if (value != null && _executeAction == value)
                    return;
                
                _executeAction = value;
            }
        }
        
        bool ICommand.CanExecute(object parameter) => CanExecute;

        public void Execute(object parameter)
        {
            try
            {
                // A parameter that cannot be cast to T throws here and is caught below, so Execute
                // then runs nothing; for example, passing a string to a CustomCommand<int> leaves
                // the action uncalled.
                T executeParameter = (T) parameter;
                ExecuteAction(executeParameter);
            }
            catch (InvalidCastException)
            {
                
            }
        }

        public event EventHandler CanExecuteChanged;
    }

    public class CustomCommand : ICommand
    {
        private bool _canExecute;

        private Action _executeAction;
        
        /// <summary>
        /// Unlike the generic form, this one starts enabled by default.
        /// </summary>
        public CustomCommand(Action action, bool canExecute = true)
        {
            ExecuteAction = action;
            _canExecute = canExecute;
        }

        public bool CanExecute
        {
            get => _canExecute;
            set
            {
                if (_canExecute == value)
                    return;
                
                _canExecute = value;
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public Action ExecuteAction
        {
            // The getter is private, so outside code can replace the action but not read it back.
            private get => _executeAction;
            set
            {
                if (_executeAction != null && _executeAction == value)
                    return;
                
                _executeAction = value;
            }
        }
        bool ICommand.CanExecute(object parameter) => CanExecute;

        public void Execute(object parameter)
        {
            // The parameter is discarded and the stored action is invoked with no arguments.
            ExecuteAction();
        }

        public event EventHandler CanExecuteChanged;
    }
}
