/*
 * Security group holding only the Windows lock settings, under a LockWindows child path. It
 * carries the same three availability constraints as the presence group.
 */
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;
using Tobii.EyeX.Interaction.Settings.Framework;

namespace Tobii.EyeX.Interaction.Settings.Configuration
{
    [WindowsVersionConstraint(10)]
    [TrackingDeviceStatusConstraint]
    [DisplayConfigConstraint]
    public class SecuritySettings : SettingsGroup
    {
        public SecuritySettings(ISettingsProvider provider, string path) : base(provider, path)
        {
            LockWindows = new LockWindowsSettings(provider, Path("LockWindows"));
        }

        public LockWindowsSettings LockWindows { get; }
    }
}
