/*
 * Constraint whose level is fixed at construction and never changes.
 */
using System;
using Tobii.EyeX.Interaction.Core.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl;

namespace Tobii.EyeX.Interaction.Core.Constraints
{
    public class PredefinedConstraint : IConstraint
    {
        public PredefinedConstraint(ConstraintLevel level)
        {
            Level = level;
        }

        /// <summary>
        /// Subscriptions are discarded and the event is never raised, since the level cannot
        /// change.
        /// </summary>
        public event EventHandler Changed
        {
            add { }
            remove { }
        }

        public ConstraintLevel Level { get; }
    }
}
