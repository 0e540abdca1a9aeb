/*
 * Settings group holding the JustType on/off flag, off by default. It carries BetaConstraint for
 * availability control.
 */
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;
using Tobii.EyeX.Interaction.Settings.Framework;

namespace Tobii.EyeX.Interaction.Settings.Configuration.JustType
{
    [BetaConstraint]
    public class JustTypeSettings : SettingsGroup
    {
        public JustTypeSettings(ISettingsProvider provider, string path) : base(provider, path)
        {
        }

        public bool Enabled { get => Get(false); set => Set(value); }
    }
}
