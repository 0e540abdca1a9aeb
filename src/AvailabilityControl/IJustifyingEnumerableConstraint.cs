/*
 * Constraint that exposes zero or more justification values of type T.
 */
using System.Collections.Generic;

namespace Tobii.EyeX.Interaction.Settings.AvailabilityControl
{
    public interface IJustifyingEnumerableConstraint<T> : IConstraint
    {
        IEnumerable<T> Justifications { get; }
    }
}
