/*
 * Builds a constraint from one kind of constraint attribute; implementations are looked up by
 * attribute type.
 */
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;

namespace Tobii.EyeX.Interaction.Settings.AvailabilityControl
{
    public interface IConstraintFactory<TAttribute> where TAttribute : ConstraintAttribute
    {
        IConstraint CreateConstraint(TAttribute attribute);
    }
}
