/*
 * Settings group for locking Windows: an on/off flag that is off by default, and a timeout in
 * seconds, 60 by default.
 */
using Tobii.EyeX.Interaction.Settings.Framework;

namespace Tobii.EyeX.Interaction.Settings.Configuration
{
    public class LockWindowsSettings : SettingsGroup
    {
        public LockWindowsSettings(ISettingsProvider provider, string path) : base(provider, path)
        {
        }

        public bool Enabled { get => Get(false); set => Set(value); }

        public int LockWindowsTimeoutS { get => Get(60); set => Set(value); }
    }
}
