/*
 * Exposes one stored boolean, Enabled, read from and written to the provider under this group's
 * path plus "Enabled"; it reads false until a value is stored.
 */
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;
using Tobii.EyeX.Interaction.Settings.Framework;

namespace Tobii.EyeX.Interaction.Settings.Configuration.WindowsCore.ActionCenter
{
    [BetaConstraint]
    public class NotificationDismissSettings : SettingsGroup
    {
        public NotificationDismissSettings(ISettingsProvider provider, string path) : base(provider, path)
        {
        }

        public bool Enabled { get => Get(false); set => Set(value); }
    }
}
