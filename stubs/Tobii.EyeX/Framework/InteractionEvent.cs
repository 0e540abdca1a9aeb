// Stand-in for the EyeX SDK interaction event (Tobii.EyeX.Framework): the behaviors the engine reports for one interactor.
using System.Collections.Generic;

namespace Tobii.EyeX.Framework
{
    public class InteractionEvent
    {
        public InteractionEvent(string interactorId, IEnumerable<Behavior> behaviors)
        {
            InteractorId = interactorId;
            Behaviors = behaviors;
        }

        public string InteractorId { get; }
        public IEnumerable<Behavior> Behaviors { get; }
    }
}
