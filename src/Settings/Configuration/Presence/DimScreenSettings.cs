/*
 * Screen dimming settings: on by default, with a timeout stored as an integer number of seconds,
 * 10 by default.
 */
using Tobii.EyeX.Interaction.Settings.Framework;

namespace Tobii.EyeX.Interaction.Settings.Configuration.Presence
{
    public class DimScreenSettings : SettingsGroup
    {
        public DimScreenSettings(ISettingsProvider provider, string path) : base(provider, path)
        {
        }

        public bool Enabled { get => Get(true); set => Set(value); }

        public int DimScreenTimeoutS { get => Get(10); set => Set(value); }
    }
}
