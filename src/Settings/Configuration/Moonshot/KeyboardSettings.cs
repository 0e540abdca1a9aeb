/*
 * Moonshot keyboard settings: an enabled flag that is on by default, and an integer Strategy that
 * defaults to 0.
 */
using Tobii.EyeX.Interaction.Settings.Framework;

namespace Tobii.EyeX.Interaction.Settings.Configuration.Moonshot
{
    public class KeyboardSettings : SettingsGroup
    {
        public KeyboardSettings(ISettingsProvider provider, string path) : base(provider, path)
        {
        }

        public bool Enabled { get => Get(true); set => Set(value); }

        public int Strategy { get => Get(0); set => Set(value); }
    }
}
