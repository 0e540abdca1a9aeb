/*
 * Defines a string store addressed by key, with removal of one key or of all keys but excluded
 * ones, and an update event.
 */
using System;
using System.Collections.Generic;

namespace Tobii.EyeX.Interaction.Settings.Framework
{
    public interface ISettingsProvider
    {
        event EventHandler<SettingsUpdatedEventArgs> SettingsUpdated;

        bool HasSecondaryKeySupport { get; }

        string Get(string key);

        void Set(string key, string value);

        void Reset(string key);

        void Reset(IEnumerable<string> excludedSettingsKeys = null);
    }
}
