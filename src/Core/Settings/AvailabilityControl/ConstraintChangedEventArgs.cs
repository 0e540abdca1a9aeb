/*
 * Event data for constraint changes; it carries no fields, only the signal.
 */
using System;

namespace Tobii.EyeX.Interaction.Core.Settings.AvailabilityControl
{
    public class ConstraintChangedEventArgs : EventArgs
    {
    }
}
