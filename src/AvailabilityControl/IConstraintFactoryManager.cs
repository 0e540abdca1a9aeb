/*
 * Maps constraint attribute types to factories: factories are registered per attribute type, and
 * GetConstraint builds a constraint from any attribute instance.
 */
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;

namespace Tobii.EyeX.Interaction.Settings.AvailabilityControl
{
    public interface IConstraintFactoryManager
    {
        void RegisterFactoryForAttribute<T>(IConstraintFactory<T> constraintFactory) where T : ConstraintAttribute;

        IConstraint GetConstraint<T>(T constraintAttribute) where T : ConstraintAttribute;
    }
}
