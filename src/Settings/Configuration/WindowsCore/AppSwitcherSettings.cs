/*
 * Creates two child settings groups at construction, each sharing this group's provider under a
 * path one level deeper, so path "X" gives them "X.AltTab" and "X.WinTab".
 */
using Tobii.EyeX.Interaction.Settings.Framework;

namespace Tobii.EyeX.Interaction.Settings.Configuration.WindowsCore
{
    public class AppSwitcherSettings : SettingsGroup
    {
        public AppSwitcherSettings(ISettingsProvider provider, string path) : base(provider, path)
        {
            AltTab = new AltTabSettings(provider, Path("AltTab"));
            WinTab = new WinTabSettings(provider, Path("WinTab"));
        }

        public AltTabSettings AltTab { get; }

        public WinTabSettings WinTab { get; }
    }
}
