// Stand-in for the EyeX SDK interaction behavior (Tobii.EyeX.Framework): one behavior of an interaction event with its typed parameters.
namespace Tobii.EyeX.Framework
{
    public class Behavior
    {
        private readonly ActivatableEventType? _activatableEventType;
        private readonly ActivationFocusChangedEventParams _activationFocusParams;
        private readonly GazeAwareEventParams _gazeAwareParams;

        private Behavior(BehaviorType behaviorType, ActivatableEventType? activatableEventType, ActivationFocusChangedEventParams activationFocusParams, GazeAwareEventParams gazeAwareParams)
        {
            BehaviorType = behaviorType;
            _activatableEventType = activatableEventType;
            _activationFocusParams = activationFocusParams;
            _gazeAwareParams = gazeAwareParams;
        }

        public BehaviorType BehaviorType { get; }

        public static Behavior Activated()
        {
            return new Behavior(BehaviorType.Activatable, ActivatableEventType.Activated, null, null);
        }

        public static Behavior ActivationFocusChanged(int hasActivationFocus, int hasTentativeActivationFocus)
        {
            return new Behavior(BehaviorType.Activatable, ActivatableEventType.ActivationFocusChanged,
                new ActivationFocusChangedEventParams(hasActivationFocus, hasTentativeActivationFocus), null);
        }

        public static Behavior GazeAware(int hasGaze)
        {
            return new Behavior(BehaviorType.GazeAware, null, null, new GazeAwareEventParams(hasGaze));
        }

        public bool TryGetActivatableEventType(out ActivatableEventType eventType)
        {
            eventType = _activatableEventType.GetValueOrDefault();
            return _activatableEventType.HasValue;
        }

        public bool TryGetActivationFocusChangedEventParams(out ActivationFocusChangedEventParams eventParams)
        {
            eventParams = _activationFocusParams;
            return eventParams != null;
        }

        public bool TryGetGazeAwareEventParams(out GazeAwareEventParams eventParams)
        {
            eventParams = _gazeAwareParams;
            return eventParams != null;
        }
    }

    public class ActivationFocusChangedEventParams
    {
        public ActivationFocusChangedEventParams(int hasActivationFocus, int hasTentativeActivationFocus)
        {
            HasActivationFocus = hasActivationFocus;
            HasTentativeActivationFocus = hasTentativeActivationFocus;
        }

        public int HasActivationFocus { get; }
        public int HasTentativeActivationFocus { get; }
    }

    public class GazeAwareEventParams
    {
        public GazeAwareEventParams(int hasGaze)
        {
            HasGaze = hasGaze;
        }

        public int HasGaze { get; }
    }
}
