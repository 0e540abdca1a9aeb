// Stand-in for the EyeX SDK WPF command helper (Tobii.EyeX.Wpf): an always-executable ICommand that runs an action with its typed parameter.
using System;
using System.Windows.Input;

namespace Tobii.EyeX.Wpf
{
    public class ActionCommand<T> : ICommand
    {
        private readonly Action<T> _action;

        public ActionCommand(Action<T> action)
        {
            _action = action;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _action((T)parameter);
        }
    }
}
