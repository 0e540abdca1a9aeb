/*
 * Constraint that also exposes one justification value of type T.
 */
namespace Tobii.EyeX.Interaction.Settings.AvailabilityControl
{
    public interface IJustifyingConstraint<T> : IConstraint
    {
        T Justification { get; }
    }
}
