/*
 * Instant-warp option for touch click, stored as a Value flag that is off by default. It carries
 * BetaConstraint for availability control.
 */
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;
using Tobii.EyeX.Interaction.Settings.Framework;

namespace Tobii.EyeX.Interaction.Settings.Configuration.Touchpad
{
    [BetaConstraint]
    public class TouchClickWarpInstantlySettings : SettingsGroup
    {
        public TouchClickWarpInstantlySettings(ISettingsProvider provider, string path) : base(provider, path)
        {
        }

        public bool Value { get => Get(false); set => Set(value); }
    }
}
