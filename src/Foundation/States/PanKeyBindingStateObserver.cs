using Tobii.EyeX.Model;

namespace Tobii.EyeX.Interaction.Foundation.States
{
    /// <summary>
    /// Key-binding observer bound to the pan binding's engine state path.
    /// </summary>
    public class PanKeyBindingStateObserver : KeyBindingStateObserver
    {
        public PanKeyBindingStateObserver(IContext context)
            : base(context, "keyBindings.pan")
        {
        }
    }
}
