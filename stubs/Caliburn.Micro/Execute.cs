// Stand-in for Caliburn.Micro (MVVM framework), written from its callers: runs work on the UI dispatcher set by
// InitializeWithDispatcher, or inline when none is set.
using System;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Caliburn.Micro
{
    public static class Execute
    {
        private static Dispatcher _dispatcher;

        public static void InitializeWithDispatcher()
        {
            _dispatcher = Dispatcher.CurrentDispatcher;
        }

        public static void OnUIThread(Action action)
        {
            if (_dispatcher == null || _dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                _dispatcher.Invoke((Delegate)action);
            }
        }

        public static Task OnUIThreadAsync(Action action)
        {
            if (_dispatcher == null)
            {
                action();
                return Task.CompletedTask;
            }
            return _dispatcher.InvokeAsync(action).Task;
        }
    }
}
