/*
 * Debounces actions: each Trigger cancels the pending one-shot timer, so Trigger(a, 500) followed
 * by Trigger(b, 500) 200 ms later runs only b.
 */
using System;
using System.Threading;

namespace Tobii.EyeX.Interaction.Core.Utils
{
    public class ThrottledInvoker
    {
        private Timer _timer;

        public void Reset()
        {
            _timer?.Dispose();
            _timer = null;
        }

        public void Trigger(Action action, int milliseconds)
        {
            Reset();
            _timer = new Timer(state => action(), null, milliseconds, Timeout.Infinite);
        }
    }
}
