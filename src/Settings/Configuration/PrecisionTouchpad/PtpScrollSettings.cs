/*
 * Precision touchpad scroll settings, holding only an enabled flag that is on by default.
 */
using Tobii.EyeX.Interaction.Settings.Framework;

namespace Tobii.EyeX.Interaction.Settings.Configuration.PrecisionTouchpad
{
    public class PtpScrollSettings : SettingsGroup
    {
        public PtpScrollSettings(ISettingsProvider provider, string path) : base(provider, path)
        {
        }

        public bool Enabled { get => Get(true); set => Set(value); }
    }
}
