// Stand-in for Tobii.Common.Input's input engine interface: raises an update each time a token enters the input history.
using System;
using Tobii.Common.Input.BackparsingEngine.Analysis.InputTokens;

namespace Tobii.Common.Input.BackparsingEngine
{
    public interface IInputEngine
    {
        event EventHandler<InputHistoryEventArgs> InputHistoryUpdated;
    }

    public class InputHistoryEventArgs : EventArgs
    {
        public InputHistoryEventArgs(InputHistory history)
        {
            History = history;
        }

        public InputHistory History { get; }
    }

    public class InputHistory
    {
        public InputToken NewestInputToken { get; internal set; }
    }
}
