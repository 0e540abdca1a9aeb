/*
 * Wraps another settings provider and records a statistic on every setting change. Reads, resets
 * and the secondary-key query pass straight through. The SettingsUpdated event re-raises the inner
 * provider's event with the original sender and arguments.
 */
using Tobii.EyeX.Interaction.Core.Statistics;
using Tobii.EyeX.Interaction.Settings.Framework;

namespace Tobii.EyeX.Interaction.Settings.UI.Bootstrapping
{
    public class SettingsProviderStatisticsInterceptor : ISettingsProvider
    {
        private readonly ISettingsProvider _settingsProvider;
        private readonly IStatisticRecorder _statisticRecorder;


        public SettingsProviderStatisticsInterceptor(ISettingsProvider settingsProvider, IStatisticRecorder statisticRecorder)
        {
            _settingsProvider = settingsProvider;
            _statisticRecorder = statisticRecorder;
            
            // When no one subscribes to this wrapper, the null-conditional invoke silently
            // discards inner updates.
            _settingsProvider.SettingsUpdated += (o, s) => SettingsUpdated?.Invoke(o, s);
        }
        
        public event System.EventHandler<SettingsUpdatedEventArgs> SettingsUpdated;

        public string Get(string key)
        {
            return _settingsProvider.Get(key);
        }

        public void Set(string key, string value)
        {
            // Recorded before the write, with the key lowercased, so key "Zoom" set to "2" records
            // zoom and 2 even if the inner Set then throws. A null key throws here before anything
            // is written.
            _statisticRecorder.Record(EyeXInteractionStatisticsKeys.Settings.Changed, key.ToLower(), value);

            _settingsProvider.Set(key, value);
        }

        /// <summary>
        /// Resets pass through without any statistic being recorded.
        /// </summary>
        public void Reset(string key)
        {
            _settingsProvider.Reset(key);
        }

        public void Reset(System.Collections.Generic.IEnumerable<string> excludedSettingsKeys = null)
        {
            _settingsProvider.Reset(excludedSettingsKeys);
        }

        public bool HasSecondaryKeySupport => _settingsProvider.HasSecondaryKeySupport;
    }
}
