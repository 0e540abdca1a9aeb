using Tobii.EyeX.Model;

namespace Tobii.EyeX.Interaction.Foundation.States
{
    /// <summary>
    /// Key-binding observer bound to the pan step binding's engine state path.
    /// </summary>
    public class PanStepKeyBindingStateObserver : KeyBindingStateObserver
    {
        public PanStepKeyBindingStateObserver(IContext context)
            : base(context, "keyBindings.panStep")
        {
        }
    }
}
