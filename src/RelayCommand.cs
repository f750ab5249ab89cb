using HostPreview.AppServices;
using HostPreview.AppServices.Log;
using System;
using System.Windows.Input;

namespace HostPreview.ViewModel
{
    /// <summary>
    /// Represents the commands that will be performed 
    /// </summary>
    public class RelayCommand : ICommand
    {
        #region Private Members

        private readonly Action<object> m_execute;
        private readonly Predicate<object> m_canExecute;

        #endregion Private Members

        #region Public Methods

        /// <summary>
        /// Without a predicate, the command can always execute.
        /// </summary>
        public RelayCommand(Action<object> execute) : this(execute, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RelayCommand"/> class.
        /// </summary>
        /// <param name="execute">The execute.</param>
        /// <param name="canExecute">The can execute.</param>
        /// <exception cref="System.ArgumentNullException">execute</exception>
        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            // A null delegate is logged before the exception is thrown.
            if (execute == null)
            {
                ServiceLocator.Get<ILoggerService>().Error($"execute command can't be null ");
                throw new ArgumentNullException(nameof(execute));
            }

            m_execute = execute;
            m_canExecute = canExecute;
        }

        /// <summary>
        /// Handlers are attached to CommandManager.RequerySuggested, which WPF raises when it
        /// re-queries commands. It holds handlers weakly, so subscribers must keep their own
        /// references.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        /// <summary>
        /// Defines the method that determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns>
        /// true if this command can be executed; otherwise, false.
        /// </returns>
        [System.Diagnostics.DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            return m_canExecute == null || m_canExecute(parameter);
        }

        /// <summary>
        /// Defines the method to be called when the command is invoked.
        /// </summary>
        /// <param name="parameter">Data used by the command.  If the command does not require data to be passed, this object can be set to null.</param>
        public void Execute(object parameter)
        {
            // Does not consult CanExecute, so a direct call bypasses the predicate.
            m_execute(parameter);
        }

        #endregion Public Methods
    }
}
