/*
 * Settings group holding the selected culture name as a string, empty by default.
 */
using Tobii.EyeX.Interaction.Settings.Framework;

namespace Tobii.EyeX.Interaction.Settings.Configuration
{
    public class LocalizationSettings : SettingsGroup
    {
        public LocalizationSettings(ISettingsProvider provider, string path) : base(provider, path)
        {
        }

        public string CultureInfo { get => Get(""); set => Set(value); }
    }
}
