/*
 * Holds one boolean, Enabled, stored under this group's path plus "Enabled"; it reads true until a
 * value is stored.
 */
using Tobii.EyeX.Interaction.Settings.Framework;

namespace Tobii.EyeX.Interaction.Settings.Configuration.WindowsCore
{
    public class SnapAssistSettings : SettingsGroup
    {
        public SnapAssistSettings(ISettingsProvider provider, string path) : base(provider, path)
        {
        }

        public bool Enabled { get => Get(true); set => Set(value); }
    }
}
