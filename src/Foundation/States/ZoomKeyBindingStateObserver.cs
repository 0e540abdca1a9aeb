using Tobii.EyeX.Model;

namespace Tobii.EyeX.Interaction.Foundation.States
{
    /// <summary>
    /// Key-binding observer bound to the zoom binding's engine state path.
    /// </summary>
    public class ZoomKeyBindingStateObserver : KeyBindingStateObserver
    {
        public ZoomKeyBindingStateObserver(IContext context)
            : base(context, "keyBindings.zoom")
        {
        }
    }
}
