using System;
using System.Windows.Input;

namespace Framework.UI.Commands
{
    /// <summary>
    /// A command that runs an action; it can always execute.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action m_action;

        public DelegateCommand(Action action) => m_action = action ?? throw new ArgumentNullException(nameof(action));

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => m_action();
    }

    /// <summary>
    /// A command that runs an action with the command parameter; it can always execute.
    /// </summary>
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> m_action;

        public DelegateCommand(Action<T> action) => m_action = action ?? throw new ArgumentNullException(nameof(action));

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => m_action((T)parameter);
    }
}
