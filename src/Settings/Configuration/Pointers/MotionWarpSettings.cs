/*
 * Motion warp settings: on by default, with a 30 mm inactive zone. A flag requiring a mouse move
 * in a matching direction is off by default.
 */
using Tobii.EyeX.Interaction.Settings.Framework;

namespace Tobii.EyeX.Interaction.Settings.Configuration.Pointers
{
    public class MotionWarpSettings : SettingsGroup
    {
        public MotionWarpSettings(ISettingsProvider provider, string path) : base(provider, path)
        {
        }

        public bool Enabled { get => Get(true); set => Set(value); }

        public int SizeOfWarpInactiveZoneInMm { get => Get(30); set => Set(value); }

        public bool WarpRequireMatchingDirectionalMouseMove { get => Get(false); set => Set(value); }
    }
}
