/*
 * Availability as two flags: Functional (1) disables and Visual (2) hides. Invisible (3) sets
 * both, and every other name is an alias for 0 or 3.
 */
using System;

namespace Tobii.EyeX.Interaction.Core.Settings.AvailabilityControl
{
    [Flags]
    public enum ConstraintLevel
    {
        None = 0,
        Available = None,
        Show = None,
        Visible = None,
        Enabled = None,
        Functional = 1,
        Visual = 2,
        Invisible = Visual | Functional,
        Hide = Invisible,
        Unavailable = Invisible,
        AlternativeServiceAvailable = Invisible,
        Fatal = Invisible
    }
}
