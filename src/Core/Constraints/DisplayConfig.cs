/*
 * Reasons a display configuration constraint can report for its state.
 */
namespace Tobii.EyeX.Interaction.Core.Constraints
{
    public enum DisplayConfig
    {
        MultipleDisplays,
        ScreenManipulationNotPossible
    }
}
