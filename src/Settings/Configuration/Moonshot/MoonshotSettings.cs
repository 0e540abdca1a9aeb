/*
 * Groups the Moonshot logo and keyboard settings. Each is stored under a child path that Path
 * builds from this group's path and the child's name.
 */
using Tobii.EyeX.Interaction.Settings.Framework;

namespace Tobii.EyeX.Interaction.Settings.Configuration.Moonshot
{
    public class MoonshotSettings : SettingsGroup
    {
        public MoonshotSettings(ISettingsProvider provider, string path) : base(provider, path)
        {
            Logo = new LogoSettings(provider, Path("Logo"));
            Keyboard = new KeyboardSettings(provider, Path("Keyboard"));
        }

        public LogoSettings Logo { get; }

        public KeyboardSettings Keyboard { get; }
    }
}
