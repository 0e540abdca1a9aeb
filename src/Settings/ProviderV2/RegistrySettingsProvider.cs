/*
 * Stores every setting as a named value directly under one current-user registry key, so a dotted
 * key is a value name, not a subkey path. Each call opens the key and disposes it before
 * returning, and each write or reset raises SettingsUpdated after that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using Tobii.EyeX.Interaction.Settings.Framework;

namespace Tobii.EyeX.Interaction.Settings.ProviderV2
{
    public class RegistrySettingsProvider : ISettingsProvider
    {
        private const string _keyPath = @"Software\Tobii\EyeX\Settings";

        public event EventHandler<SettingsUpdatedEventArgs> SettingsUpdated;

        public bool HasSecondaryKeySupport => false;

        public string Get(string key)
        {
            using (var settingsKey = Open())
            {
                // A missing value gives null, which settings groups map to their default.
                return settingsKey.GetValue(key)?.ToString();
            }
        }

        public void Set(string key, string value)
        {
            using (var settingsKey = Open())
            {
                settingsKey.SetValue(key, value);
            }
            SettingsUpdated?.Invoke(this, new SettingsUpdatedEventArgs());
        }

        public void Reset(string key)
        {
            using (var settingsKey = Open())
            {
                // Passing false makes resetting an absent key do nothing instead of throwing.
                settingsKey.DeleteValue(key, false);
            }
            SettingsUpdated?.Invoke(this, new SettingsUpdatedEventArgs());
        }

        public void Reset(IEnumerable<string> excludedSettingsKeys = null)
        {
            using (var settingsKey = Open())
            {
                // Excluded names match case-insensitively, as registry value names do; a null list
                // excludes nothing, so every value is deleted.
                foreach (var name in settingsKey.GetValueNames().Except(excludedSettingsKeys ?? Enumerable.Empty<string>(), StringComparer.OrdinalIgnoreCase))
                {
                    settingsKey.DeleteValue(name);
                }
            }
            SettingsUpdated?.Invoke(this, new SettingsUpdatedEventArgs());
        }

        private static RegistryKey Open()
        {
            return Registry.CurrentUser.CreateSubKey(_keyPath);
        }
    }
}
