// Stand-in for the EyeX SDK WPF interactor provider (Tobii.EyeX.Wpf): delivers interaction events to listeners and to the
// elements that Behaviors marks as interactors.
using System;
using Tobii.EyeX.Framework;

namespace Tobii.EyeX.Wpf
{
    public class WpfInteractorProvider
    {
        internal static event EventHandler<InteractionEvent> Delivered;

        public event EventHandler<InteractionEvent> EventHandled;

        public void HandleEvent(InteractionEvent interactionEvent)
        {
            EventHandled?.Invoke(this, interactionEvent);
            Delivered?.Invoke(this, interactionEvent);
        }
    }
}
