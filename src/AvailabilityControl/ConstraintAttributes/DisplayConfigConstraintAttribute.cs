/*
 * Marker constraint attribute that carries no settings of its own.
 */
namespace Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes
{
    public class DisplayConfigConstraintAttribute : ConstraintAttribute
    {
    }
}
