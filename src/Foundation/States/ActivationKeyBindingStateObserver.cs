/*
 * Key-binding observer bound to the activation binding's state path, inheriting reading, change
 * events and Reset.
 */
using Tobii.EyeX.Model;

namespace Tobii.EyeX.Interaction.Foundation.States
{
    public class ActivationKeyBindingStateObserver : KeyBindingStateObserver
    {
        public ActivationKeyBindingStateObserver(IContext context)
            : base(context, "keyBindings.activation")
        {
        }
    }
}
