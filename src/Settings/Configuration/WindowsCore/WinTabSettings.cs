/*
 * Holds one boolean, Enabled, under this group's path plus "Enabled"; with nothing stored it reads
 * true.
 */
using Tobii.EyeX.Interaction.Settings.Framework;

namespace Tobii.EyeX.Interaction.Settings.Configuration.WindowsCore
{
    public class WinTabSettings : SettingsGroup
    {
        public WinTabSettings(ISettingsProvider provider, string path) : base(provider, path)
        {
        }

        public bool Enabled { get => Get(true); set => Set(value); }
    }
}
