// Stand-in for Tobii.Common.Input's button token: one key press or release with the modifiers held.
namespace Tobii.Common.Input.BackparsingEngine.Analysis.InputTokens
{
    public class ButtonInputToken : InputToken
    {
        public ButtonInputToken(VirtualKey button, ButtonState state, ModifierKeys modifiers)
        {
            Button = button;
            State = state;
            Modifiers = modifiers;
        }

        public VirtualKey Button { get; }
        public ButtonState State { get; }
        public ModifierKeys Modifiers { get; }
    }
}
