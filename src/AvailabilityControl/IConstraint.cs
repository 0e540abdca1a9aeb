/*
 * Contract for one availability restriction: its current level and a notification when that level
 * may have changed.
 */
using System;
using Tobii.EyeX.Interaction.Core.Settings.AvailabilityControl;

namespace Tobii.EyeX.Interaction.Settings.AvailabilityControl
{
    public interface IConstraint
    {
        ConstraintLevel Level { get; }

        event EventHandler Changed;
    }
}
