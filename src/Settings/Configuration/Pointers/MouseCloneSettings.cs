/*
 * Mouse clone settings, off by default with an empty shortcut string. BetaConstraint adds
 * beta-based availability control on top of its parent group's constraint.
 */
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;
using Tobii.EyeX.Interaction.Settings.Framework;

namespace Tobii.EyeX.Interaction.Settings.Configuration.Pointers
{
    [BetaConstraint]
    public class MouseCloneSettings : SettingsGroup
    {
        public MouseCloneSettings(ISettingsProvider provider, string path) : base(provider, path)
        {
        }

        public bool Enabled { get => Get(false); set => Set(value); }

        public string Shortcut { get => Get(""); set => Set(value); }
    }
}
