/*
 * Watches one engine state path through IContext and converts its string values into typed
 * results. The constructor registers the change handler and Dispose unregisters it, so an instance
 * receives engine callbacks until it is disposed. Each engine change produces an EngineStateValue
 * whose flag says whether the string converted, and so does each new subscription.
 */
using System;
using System.ComponentModel;
using Tobii.EyeX.Model;

namespace Tobii.EyeX.Interaction.Foundation.States
{
    public class ExtendedEngineStateObserver<T> : IDisposable
    {
        private EventHandler<EngineStateValue<T>> _changed;

        public ExtendedEngineStateObserver(IContext context, string statePath)
        {
            Context = context;
            StatePath = statePath;
            Context.RegisterStateChangedHandler(StatePath, OnStateChanged);
        }

        public event EventHandler<EngineStateValue<T>> Changed
        {
            add
            {
                _changed += value;
                // Only the handler being added gets this immediate call with the current state;
                // existing subscribers are not called again.
                value(this, Value);
            }
            remove
            {
                _changed -= value;
            }
        }

        public EngineStateValue<T> Value => Convert(Context.GetState(StatePath));

        protected IContext Context { get; }

        protected string StatePath { get; }

        public void Dispose()
        {
            Context.UnregisterStateChangedHandler(StatePath, OnStateChanged);
        }

        private void OnStateChanged(object sender, StateChangedEventArgs e)
        {
            _changed?.Invoke(this, Convert(e.Value));
        }

        /// <summary>
        /// Uses the TypeDescriptor converter with the invariant culture. For example, with
        /// EyeTrackingDeviceStatus, "Paused" gives (true, Paused), while null or an unknown name
        /// gives (false, Tracking), since Tracking is the enum's zero value. For string, any
        /// non-null input is valid.
        /// </summary>
        private static EngineStateValue<T> Convert(string value)
        {
            if (value != null)
            {
                try
                {
                    return new EngineStateValue<T>(true, (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(value));
                }
                catch (Exception)
                {
                }
            }

            return new EngineStateValue<T>(false, default(T));
        }
    }
}
