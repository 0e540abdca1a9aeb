/*
 * Display turn-on settings, holding only an enabled flag that is on by default.
 */
using Tobii.EyeX.Interaction.Settings.Framework;

namespace Tobii.EyeX.Interaction.Settings.Configuration.Presence
{
    public class TurnOnDisplaySettings : SettingsGroup
    {
        public TurnOnDisplaySettings(ISettingsProvider provider, string path) : base(provider, path)
        {
        }

        public bool Enabled { get => Get(true); set => Set(value); }
    }
}
