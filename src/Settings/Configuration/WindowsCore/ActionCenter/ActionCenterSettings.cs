/*
 * Action Center settings group, holding the notification-dismiss settings under a child path that
 * Path builds from this group's path.
 */
using Tobii.EyeX.Interaction.Settings.Framework;

namespace Tobii.EyeX.Interaction.Settings.Configuration.WindowsCore.ActionCenter
{
    public class ActionCenterSettings : SettingsGroup
    {
        public ActionCenterSettings(ISettingsProvider provider, string path) : base(provider, path)
        {
            NotificationDismiss = new NotificationDismissSettings(provider, Path("NotificationDismiss"));
        }

        public NotificationDismissSettings NotificationDismiss { get; }
    }
}
