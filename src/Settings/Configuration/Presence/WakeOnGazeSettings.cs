/*
 * Wake-on-gaze settings, holding only an enabled flag that is on by default.
 */
using Tobii.EyeX.Interaction.Settings.Framework;

namespace Tobii.EyeX.Interaction.Settings.Configuration.Presence
{
    public class WakeOnGazeSettings : SettingsGroup
    {
        public WakeOnGazeSettings(ISettingsProvider provider, string path) : base(provider, path)
        {
        }

        public bool Enabled { get => Get(true); set => Set(value); }
    }
}
