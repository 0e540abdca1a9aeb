/*
 * Helpers that combine constraint levels and flatten justifications across several constraints.
 */
using System.Collections.Generic;
using System.Linq;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl;

namespace Tobii.EyeX.Interaction.Core.Settings.AvailabilityControl
{
    public static class ConstraintExtensions
    {
        public static ConstraintLevel GetConstraintLevel(this IEnumerable<IConstraint> constraints)
        {
            // Bitwise OR of all levels; an empty sequence gives None. For example, Functional (1)
            // with Visual (2) gives Invisible (3).
            return constraints.Aggregate(ConstraintLevel.None, (level, constraint) => level | constraint.Level);
        }

        public static IEnumerable<TJustification> GetJustifications<TJustification>(
            this IEnumerable<IJustifyingEnumerableConstraint<TJustification>> constraints)
        {
            // Justifications are concatenated in constraint order, and duplicates are kept.
            return constraints.SelectMany(constraint => constraint.Justifications);
        }
    }
}
