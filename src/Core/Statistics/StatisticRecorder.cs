/*
 * Appends usage statistics as tab-separated lines to a per-application log file under local
 * application data. Init must run first to set the settings and the path; until then, and whenever
 * TransmitUsageData is off, Record does nothing. A lock serializes appends from concurrent callers
 * in this process.
 */
using System;
using System.IO;
using System.Linq;
using Tobii.EyeX.Interaction.Settings.Configuration;

namespace Tobii.EyeX.Interaction.Core.Statistics
{
    public class StatisticRecorder : IStatisticRecorder
    {
        private readonly object _lock = new object();
        private IUserSettings _userSettings;

        public string LogPath { get; private set; }

        public void Init(IUserSettings userSettings, string applicationName)
        {
            _userSettings = userSettings;
            LogPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Tobii", "Statistics", applicationName + ".log");
        }

        public void Record(string key, params object[] values)
        {
            if (_userSettings == null || !_userSettings.TransmitUsageData)
            {
                return;
            }
            // Writes a round-trip UTC timestamp, the key, then each value's text, joined by tabs;
            // Record("settings.changed", "X", true) writes the timestamp, settings.changed, X and
            // True.
            var line = string.Join("\t", new object[] { DateTime.UtcNow.ToString("o"), key }.Concat(values)) + Environment.NewLine;
            lock (_lock)
            {
                // Creating the directory on each write keeps recording working if the folder is
                // deleted; the call does nothing when the folder exists.
                Directory.CreateDirectory(Path.GetDirectoryName(LogPath));
                File.AppendAllText(LogPath, line);
            }
        }
    }
}
