/*
 * Button warp settings: off by default, with an empty shortcut string and a mouse-click-on-release
 * flag that is also off by default.
 */
using Tobii.EyeX.Interaction.Settings.Framework;

namespace Tobii.EyeX.Interaction.Settings.Configuration.Pointers
{
    public class ButtonWarpSettings : SettingsGroup
    {
        public ButtonWarpSettings(ISettingsProvider provider, string path) : base(provider, path)
        {
        }

        public bool Enabled { get => Get(false); set => Set(value); }

        public string Shortcut { get => Get(""); set => Set(value); }

        public bool ShouldPerformMouseClickOnRelease { get => Get(false); set => Set(value); }
    }
}
