// Stand-in for Tobii.Common.Input's key trigger: a key (any of a composite), a button state and the exact modifiers held.
using Tobii.Common.Input.BackparsingEngine.Analysis.InputTokens;

namespace Tobii.Common.Input.BackparsingEngine.Acquisition
{
    public class VirtualKeyTrigger
    {
        private readonly CompositeVirtualKey _key;
        private readonly ButtonState _state;

        public VirtualKeyTrigger(CompositeVirtualKey key, ButtonState state)
        {
            _key = key;
            _state = state;
        }

        public ModifierKeys TriggerKeyModifiers { get; set; }

        public bool Matches(ButtonInputToken token)
        {
            return _key.Contains(token.Button) && token.State == _state && token.Modifiers == TriggerKeyModifiers;
        }
    }
}
