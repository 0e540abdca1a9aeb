/*
 * Application type. Its static constructor starts a shared startup stopwatch before any instance
 * exists, and each instance creates the settings panel bootstrapper.
 */
using System.Diagnostics;
using System.Windows;
using Tobii.EyeX.Interaction.Settings.UI.Bootstrapping;

namespace Tobii.EyeX.Interaction.Settings.UI
{
    public partial class App : Application
    {
        public static readonly Stopwatch StartUpStopwatch;

        static App()
        {
            StartUpStopwatch = Stopwatch.StartNew();
        }

        public App()
        {
            new SettingsPanelBootstrapper();
        }
    }
}
