/*
 * String-valued key-binding observer that adds a reset request written to a sibling state path.
 */
using Tobii.EyeX.Model;

namespace Tobii.EyeX.Interaction.Foundation.States
{
    public abstract class KeyBindingStateObserver : ExtendedEngineStateObserver<string>
    {
        protected KeyBindingStateObserver(IContext context, string statePath)
            : base(context, statePath)
        {
        }

        public void Reset()
        {
            // Fire-and-forget write. For example, keyBindings.pan gets "reset" written to
            // keyBindings.pan.reset.
            Context.SetStateAsync(StatePath + ".reset", "reset");
        }
    }
}
