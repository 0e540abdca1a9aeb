// Stand-in for the EyeX SDK enums (Tobii.EyeX.Framework): the engine actions the dialogs send, and the kinds of interaction behaviors.
namespace Tobii.EyeX.Framework
{
    public enum ActionType
    {
        Activate,
        Press,
        Release
    }

    public enum BehaviorType
    {
        Activatable,
        GazeAware
    }

    public enum ActivatableEventType
    {
        Activated,
        ActivationFocusChanged
    }
}
