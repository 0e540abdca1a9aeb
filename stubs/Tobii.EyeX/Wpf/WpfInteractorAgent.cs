// Stand-in for the EyeX SDK WPF interactor agent (Tobii.EyeX.Wpf): receives the engine's interaction events and hands them to its provider.
using Tobii.EyeX.Framework;

namespace Tobii.EyeX.Wpf
{
    public class WpfInteractorAgent
    {
        public WpfInteractorAgent(string id, WpfInteractorProvider provider)
        {
            Id = id;
            Provider = provider;
        }

        public string Id { get; }
        public WpfInteractorProvider Provider { get; }

        public void Dispatch(InteractionEvent interactionEvent)
        {
            HandleEvent(interactionEvent);
        }

        protected virtual void HandleEvent(InteractionEvent interactionEvent)
        {
            Provider.HandleEvent(interactionEvent);
        }
    }
}
