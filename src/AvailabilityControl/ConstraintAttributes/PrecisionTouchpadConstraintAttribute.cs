/*
 * Marker constraint attribute that takes no parameters.
 */
namespace Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes
{
    public class PrecisionTouchpadConstraintAttribute : ConstraintAttribute
    {
    }
}
