/*
 * Attribute that sets a constraint level directly; when left unset, the level is None.
 */
using Tobii.EyeX.Interaction.Core.Settings.AvailabilityControl;

namespace Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes
{
    public class PredefinedConstraintAttribute : ConstraintAttribute
    {
        public ConstraintLevel ConstraintLevel { get; set; }
    }
}
