// Stand-in for the EyeX SDK context (Tobii.EyeX.Model): engine states by path, their change notifications, and engine action commands.
using System;
using System.Threading.Tasks;
using Tobii.EyeX.Framework;

namespace Tobii.EyeX.Model
{
    public interface IContext
    {
        Task SetStateAsync(string statePath, object value);
        string GetState(string statePath);
        void RegisterStateChangedHandler(string statePath, EventHandler<StateChangedEventArgs> handler);
        void UnregisterStateChangedHandler(string statePath, EventHandler<StateChangedEventArgs> handler);
        ActionCommand CreateActionCommand(ActionType actionType);
    }

    public class StateChangedEventArgs : EventArgs
    {
        public StateChangedEventArgs(string statePath, string value)
        {
            StatePath = statePath;
            Value = value;
        }

        public string StatePath { get; }
        public string Value { get; }
    }
}
