using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Castle.Windsor;
using Tobii.Common.Input;
using Tobii.Common.Logging;
using Tobii.EyeX.Integration.Framework;
using Tobii.EyeX.Integration.Framework.TestModule;
using Tobii.EyeX.Interaction.Core.Bootstrapping;
using Tobii.EyeX.Interaction.Core.Constraints;
using Tobii.EyeX.Interaction.Core.Statistics;
using Tobii.EyeX.Interaction.Foundation.Bootstrapping;
using Tobii.EyeX.Interaction.Settings.Configuration;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels;

namespace Tobii.EyeX.Interaction.Settings.UI.Bootstrapping
{
    /// <summary>
    /// Configures the Windsor container, shows the main view, enables the host connection and then
    /// starts the integration test modules.
    /// </summary>
    public class SettingsPanelBootstrapper: ApplicationBootstrapper
    {
        private const string _brandingConfigId = "78f4cb1a97f04a7792b06880a22225e0";
        private ICommandMessenger _testCommandDistributer;

        public SettingsPanelBootstrapper()
        {
            Initialize();
        }

        protected override void OnStartup(object sender, StartupEventArgs e)
        {
            // Registered as a singleton, so this is the same agent instance that every other
            // resolve returns.
            var settingsPanelAgent = Container.Resolve<SettingsPanelAgent>();
            Host.AddInteractorAgent(settingsPanelAgent, null);
            
            InitializeStatistics();
            // Runs before DisplayRootViewFor, so the main view is created under the user's UI
            // culture.
            SetCultureInfo();

            var stopwatch = new Stopwatch();
            stopwatch.Start();
            DisplayRootViewFor<SettingsPanelMainViewModel>();
            stopwatch.Stop();
            this.LogDebug($"OnStartup was done in {stopwatch.ElapsedMilliseconds} ms");

            Host.EnableConnection();

            ActivateIntegrationTests();
        }

        protected override void OnExit(object sender, EventArgs e)
        {
            this.LogInfo("Settings Panel - OnExit...");
            
            // Null when OnStartup never reached ActivateIntegrationTests.
            _testCommandDistributer?.Dispose();

            base.OnExit(sender, e);
        }
        
        protected override void Configure()
        {
            var stopwatch = new Stopwatch();
            stopwatch.Start();

            base.Configure(_brandingConfigId);

            Container.Install(new CoreInstaller());
            Container.Install(new CoreConstraintsFactoriesInstaller());

            Container.Install(new FoundationInstaller(Host));
            Container.Install(new FoundationConstraintsFactoriesInstaller());

            // SettingsPanelInstaller resolves IAvailabilityController, IUserSettings and
            // IBrandingManager while it installs, so the installers that register those must run
            // before it.
            Container.Install(new SettingsPanelInstaller());
            Container.Install(new SettingsIntegrationTestInstaller());

            stopwatch.Stop();
            this.LogDebug($"Container was configured in {stopwatch.ElapsedMilliseconds} ms");
        }

        private void SetCultureInfo()
        {
            var settings = Container.Resolve<IUserSettings>();
            // An empty or whitespace setting keeps the thread's existing UI culture.
            if(!string.IsNullOrWhiteSpace(settings.Localization.CultureInfo))
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(settings.Localization.CultureInfo);
            // New threads get the UI culture for both formatting and UI. The current thread's
            // CurrentCulture is left unchanged.
            CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentUICulture;
            CultureInfo.DefaultThreadCurrentUICulture = Thread.CurrentThread.CurrentUICulture;
        }

        private void InitializeStatistics()
        {
            var statisticsRecorder = Container.Resolve<IStatisticRecorder>();
            var settingsManager = Container.Resolve<IUserSettings>();

            StatisticsHelper.Init(statisticsRecorder, settingsManager, "EyeXSettings");

            // These handlers only record the crash. Handled is not set, so the default
            // unhandled-exception behavior still applies.
            AppDomain.CurrentDomain.UnhandledException += (s, exception) => statisticsRecorder.Record("app.crashed");
            Application.DispatcherUnhandledException += (s, exception) => statisticsRecorder.Record("app.crashed");
            // The startup stopwatch is not stopped here, so the value is the time elapsed up to
            // this call.
            statisticsRecorder.Record("settings.panel.loadingtime.ms", App.StartUpStopwatch.ElapsedMilliseconds);
        }

        private void ActivateIntegrationTests()
        {
            // Kept in a field so OnExit can dispose it.
            _testCommandDistributer = Container.Resolve<ICommandMessenger>();

            foreach (var testModule in Container.ResolveAll<ITestModule>())
            {
                _testCommandDistributer.RegisterTestModule(testModule);
            }

            // Called only after every module has been registered.
            _testCommandDistributer.Run();
        }
    }
}
