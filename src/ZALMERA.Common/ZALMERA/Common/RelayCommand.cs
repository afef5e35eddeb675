namespace ZALMERA.Common
{
    using System;
    using System.Windows.Input;

    /// <summary>
	/// A command whose sole purpose is to 
	/// relay its functionality to other
	/// objects by invoking delegates. The
	/// default return value for the CanExecute
	/// method is 'true'.
	/// </summary>
	public class RelayCommand : ICommand
    {
        private readonly Action _executeMethod;
        private readonly Func<bool> _canExecuteMethod;

        public RelayCommand(Action executeMethod)
        {
            this._executeMethod = executeMethod;
        }

        public RelayCommand(Action executeMethod, Func<bool> canExecuteMethod)
        {
            this._executeMethod = executeMethod;
            this._canExecuteMethod = canExecuteMethod;
        }

        public void RaiseCanExecuteChanged()
        {
            // The event starts with an empty delegate, so this call does not throw when nothing is
            // subscribed. Removing that initializer would make it throw NullReferenceException.
            this.CanExecuteChanged(this, EventArgs.Empty);
        }

        bool System.Windows.Input.ICommand.CanExecute(object parameter)
        {
            // When a predicate is supplied, it alone decides, even if the action is null.
            if (this._canExecuteMethod != null)
            {
                return this._canExecuteMethod();
            }
            else if (this._executeMethod == null)
            {
                // With no predicate and no action, bound controls show the command as disabled.
                return false;
            }
            else
            {
                return true;
            }
        }

        public event EventHandler CanExecuteChanged = delegate { };

        void System.Windows.Input.ICommand.Execute(object parameter)
        {
            // A null action makes Execute do nothing rather than throw.
            if (this._executeMethod != null)
            {
                this._executeMethod();
            }
        }
    }

    /// <summary>
    /// A command whose sole purpose is to 
    /// relay its functionality to other
    /// objects by invoking delegates. The
    /// default return value for the CanExecute
    /// method is 'true'. This class does not
    /// require the parameter to be an object.
    /// </summary>
    /// <typeparam name="T">Type of the parameter</typeparam>
    public class RelayCommand<T> : ICommand
    {
        readonly Action<T> _execute;
        readonly Action _executeAction;
        readonly Func<T, bool> _canExecute;

        public RelayCommand(Action<T> executeMethod) => this._execute = executeMethod;

        public RelayCommand(Action<T> executeMethod, Func<T,bool> canExecuteMethod)
        {
            this._execute = executeMethod;
            this._canExecute = canExecuteMethod;
        }

        /// <summary>
        /// This overload ignores the command parameter. A command built this way has no predicate,
        /// so it always reports that it can run.
        /// </summary>
        public RelayCommand(Action executeAction) => this._executeAction = executeAction;

        public void RaiseCanExecuteChanged()
        {
            this.CanExecuteChanged(this, EventArgs.Empty);
        }

        bool System.Windows.Input.ICommand.CanExecute(object parameter)
        {
            if (this._canExecute != null)
            {
                // The cast throws InvalidCastException if the parameter is not a T. A null
                // parameter throws NullReferenceException when T is a value type.
                T tParam = (T)parameter;
                return this._canExecute(tParam);
            }
            else if (this._execute == null && this._executeAction == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public event EventHandler CanExecuteChanged = delegate { };

        void System.Windows.Input.ICommand.Execute(object parameter)
        {
            // The constructors set only one of the two actions, so at most one branch here can
            // run.
            if (this._execute != null)
            {
                this._execute((T)parameter);
            }
            else if (this._executeAction != null)
            {
                this._executeAction();
            }
        }
    }

}
