/*
 * Builds three child settings groups once at construction and exposes them read-only. Each shares
 * the same provider and takes this group's path plus its own name as a prefix, so the snap assist
 * flag is stored under "<path>.SnapAssist.Enabled", or "SnapAssist.Enabled" when the path is
 * empty.
 */
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;
using Tobii.EyeX.Interaction.Settings.Configuration.WindowsCore.ActionCenter;
using Tobii.EyeX.Interaction.Settings.Framework;

namespace Tobii.EyeX.Interaction.Settings.Configuration.WindowsCore
{
    [WindowsVersionConstraint(10)]
    [TrackingDeviceStatusConstraint]
    public class WindowsCoreSettings : SettingsGroup
    {
        public WindowsCoreSettings(ISettingsProvider provider, string path) : base(provider, path)
        {
            AppSwitcher = new AppSwitcherSettings(provider, Path("AppSwitcher"));
            SnapAssist = new SnapAssistSettings(provider, Path("SnapAssist"));
            ActionCenter = new ActionCenterSettings(provider, Path("ActionCenter"));
        }

        public AppSwitcherSettings AppSwitcher { get; }

        public SnapAssistSettings SnapAssist { get; }

        public ActionCenterSettings ActionCenter { get; }
    }
}
