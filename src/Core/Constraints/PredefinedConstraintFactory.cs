/*
 * Creates fixed constraints from the level given on a predefined constraint attribute.
 */
using Tobii.EyeX.Interaction.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;

namespace Tobii.EyeX.Interaction.Core.Constraints
{
    public class PredefinedConstraintFactory : IConstraintFactory<PredefinedConstraintAttribute>
    {
        public IConstraint CreateConstraint(PredefinedConstraintAttribute attribute)
        {
            // Each call returns a new constraint; an attribute whose level was left unset gives
            // None.
            return new PredefinedConstraint(attribute.ConstraintLevel);
        }
    }
}
