// Plain stand-in of the EyeX Engine behind IContext: states start from the `path=value` file named by EYEX_ENGINE_STATES
// (no variable or file: no states, as an engine with no device); a set state notifies its observers; setting "<path>.reset"
// puts <path> back to its starting value.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Tobii.EyeX.Framework;

namespace Tobii.EyeX.Model
{
    public class EngineContext : IContext
    {
        private const string ResetSuffix = ".reset";
        private readonly object _lock = new object();
        private readonly Dictionary<string, string> _initialStates = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _states;
        private readonly Dictionary<string, EventHandler<StateChangedEventArgs>> _handlers = new Dictionary<string, EventHandler<StateChangedEventArgs>>();

        public EngineContext()
        {
            var file = Environment.GetEnvironmentVariable("EYEX_ENGINE_STATES");
            if (File.Exists(file))
            {
                foreach (var line in File.ReadAllLines(file))
                {
                    var separator = line.IndexOf('=');
                    if (line.TrimStart().StartsWith("#") || separator < 0)
                    {
                        continue;
                    }

                    _initialStates[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
                }
            }

            _states = new Dictionary<string, string>(_initialStates);
        }

        public Task SetStateAsync(string statePath, object value)
        {
            Store(statePath, value.ToString());
            if (statePath.EndsWith(ResetSuffix))
            {
                var resetPath = statePath.Substring(0, statePath.Length - ResetSuffix.Length);
                _initialStates.TryGetValue(resetPath, out var initialValue);
                Store(resetPath, initialValue);
            }

            return Task.CompletedTask;
        }

        public string GetState(string statePath)
        {
            lock (_lock)
            {
                _states.TryGetValue(statePath, out var value);
                return value;
            }
        }

        public void RegisterStateChangedHandler(string statePath, EventHandler<StateChangedEventArgs> handler)
        {
            lock (_lock)
            {
                _handlers.TryGetValue(statePath, out var handlers);
                _handlers[statePath] = handlers + handler;
            }
        }

        public void UnregisterStateChangedHandler(string statePath, EventHandler<StateChangedEventArgs> handler)
        {
            lock (_lock)
            {
                _handlers.TryGetValue(statePath, out var handlers);
                _handlers[statePath] = handlers - handler;
            }
        }

        public ActionCommand CreateActionCommand(ActionType actionType)
        {
            return new ActionCommand(actionType);
        }

        private void Store(string statePath, string value)
        {
            EventHandler<StateChangedEventArgs> handlers;
            lock (_lock)
            {
                if (value == null)
                {
                    _states.Remove(statePath);
                }
                else
                {
                    _states[statePath] = value;
                }

                _handlers.TryGetValue(statePath, out handlers);
            }

            handlers?.Invoke(this, new StateChangedEventArgs(statePath, value));
        }
    }
}
