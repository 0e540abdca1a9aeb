/*
 * Hosts the panel's services in tests. The constructor prepares the registry and an engine states
 * file named by the EYEX_ENGINE_STATES environment variable. Build creates the host and the
 * Windsor container only once, and Resolve calls it first, so a container is built on first use.
 * Dispose removes the machine keys it created, the user settings key, the variable and the file.
 * Because tests share registry keys, that variable, the static IoC resolver, trace listeners and a
 * TCP port, the assembly attribute turns off parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Branding.Framework;
using Caliburn.Micro;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.Resolvers.SpecializedResolvers;
using Castle.Windsor;
using Microsoft.Win32;
using Tobii.EyeX.Framework;
using Tobii.EyeX.Interaction.Core.Bootstrapping;
using Tobii.EyeX.Interaction.Core.Statistics;
using Tobii.EyeX.Interaction.Foundation.Bootstrapping;
using Tobii.EyeX.Interaction.Settings.Configuration;
using Tobii.EyeX.Interaction.Settings.UI.Bootstrapping;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels;
using Tobii.EyeX.Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tobii.EyeX.Interaction.Settings.UI.Tests
{
    // The window that the tests stand for: it records the dialogs shown and answers as the user would.
    public class TestWindowManager : IWindowManager
    {
        /// <summary>
        /// Every model passed to ShowDialog or ShowWindow, in call order.
        /// </summary>
        public List<object> Shown { get; } = new List<object>();

        /// <summary>
        /// Returned by every ShowDialog; it is null until a test sets it.
        /// </summary>
        public bool? Answer { get; set; }

        /// <summary>
        /// Invoked after the model is recorded and before Answer is returned, so the callback sees
        /// the dialog as already shown.
        /// </summary>
        public Action<object> Showing { get; set; }

        public bool? ShowDialog(object rootModel)
        {
            Shown.Add(rootModel);
            Showing?.Invoke(rootModel);
            return Answer;
        }

        public void ShowWindow(object rootModel)
        {
            Shown.Add(rootModel);
        }
    }

    // Builds the container as SettingsPanelBootstrapper.Configure does (the bootstrapper derives from a WPF type
    // that Mono can't load): ApplicationBootstrapper's registrations, then the installers in the same order.
    public sealed class ProgramContainer : IDisposable
    {
        /// <summary>
        /// Prefix added to every key that SetMachineValue writes under HKEY_LOCAL_MACHINE.
        /// </summary>
        public const string Hklm = @"SOFTWARE\";
        /// <summary>
        /// GetTempFileName creates the empty file at construction; the constructor fills it and
        /// Dispose deletes it.
        /// </summary>
        private readonly string _statesFile = Path.GetTempFileName();
        /// <summary>
        /// Machine keys to delete on Dispose; duplicates are harmless, because the deletion ignores
        /// keys that are already gone.
        /// </summary>
        private readonly List<string> _machineKeys = new List<string>();

        /// <summary>
        /// Clears the user settings key, so a new instance starts from default settings. Sets the
        /// Windows major version to 10, writes the engine states and points the process-wide
        /// variable at them.
        /// </summary>
        public ProgramContainer(string engineStates = "eyeTracking.state=Tracking\neyeTracking.highestEverConnectedCapabilities=Tracking, PrecisionTouchPad, TouchPadDriver")
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Tobii\EyeX\Settings", false);
            SetMachineValue(@"Microsoft\Windows NT\CurrentVersion", "CurrentMajorVersionNumber", 10);
            File.WriteAllText(_statesFile, engineStates);
            Environment.SetEnvironmentVariable("EYEX_ENGINE_STATES", _statesFile);
        }

        public EyeXHost Host { get; private set; }

        public IWindsorContainer Container { get; private set; }

        public TestWindowManager WindowManager { get; } = new TestWindowManager();

        /// <summary>
        /// Both properties resolve from the container on each access, building it first if needed.
        /// </summary>
        public IUserSettings Settings => Resolve<IUserSettings>();

        public IContext Context => Resolve<IContext>();

        public string[] Records
        {
            get
            {
                // The recorder's log file; Records is empty when the file doesn't exist.
                var logPath = ((StatisticRecorder)Resolve<IStatisticRecorder>()).LogPath;
                return File.Exists(logPath) ? File.ReadAllLines(logPath) : new string[0];
            }
        }

        // Lets the statistics reach their log, from an empty log on.
        public void RecordStatistics()
        {
            // Turns usage data on, then deletes the log so that later records start from an empty
            // file.
            Settings.TransmitUsageData = true;
            File.Delete(((StatisticRecorder)Resolve<IStatisticRecorder>()).LogPath);
        }

        public T Resolve<T>()
        {
            return Build().Container.Resolve<T>();
        }

        public ProgramContainer Build()
        {
            // Build is idempotent; once built, later calls return the same container.
            if (Container != null)
            {
                return this;
            }

            Host = new EyeXHost();
            Container = new WindsorContainer();
            // Collection dependencies resolve to all registered components, and to an empty
            // collection when there are none.
            Container.Kernel.Resolver.AddSubResolver(new CollectionResolver(Container.Kernel, true));
            // The window manager is registered as the very instance tests read, so every dialog
            // lands in Shown.
            Container.Register(
                Component.For<IWindowManager>().Instance(WindowManager),
                Component.For<IEventAggregator>().ImplementedBy<EventAggregator>(),
                Component.For<IBrandingManager>().Instance(new BrandingManager("78f4cb1a97f04a7792b06880a22225e0")));
            // Routes Caliburn's static lookups to this container; each Build overwrites it, and a
            // test may replace it.
            IoC.GetInstance = (service, key) => key == null ? Container.Resolve(service) : Container.Resolve(key, service);

            Container.Install(new CoreInstaller());
            Container.Install(new CoreConstraintsFactoriesInstaller());
            Container.Install(new FoundationInstaller(Host));
            Container.Install(new FoundationConstraintsFactoriesInstaller());
            // Under Mono the installer stops at its scan of the assembly for view models, where it meets the WPF types
            // (App, the views, the bootstrapper) that Mono can't load; the scan is finished here over the loadable types.
            var failure = Record.Exception(() => Container.Install(new SettingsPanelInstaller()));
            // Any other failure fails the build, with the exception's text as the message.
            Assert.True(failure == null || failure.ToString().Contains("PresentationFramework"), failure?.ToString());
            // Registers each public, loadable Screen type that isn't already served, as transient,
            // under all its interfaces and itself.
            Container.Register(Classes.From(LoadableTypes(typeof(SettingsPanelMainViewModel).Assembly))
                .BasedOn<Screen>()
                .If(type => !Container.Kernel.HasComponent(type))
                .WithServiceAllInterfaces()
                .WithServiceSelf()
                .LifestyleTransient());
            Container.Install(new SettingsIntegrationTestInstaller());

            // As SettingsPanelBootstrapper.OnStartup does.
            Host.AddInteractorAgent(Container.Resolve<SettingsPanelAgent>(), null);
            // Runs after registration so that it gets this container's recorder and settings.
            StatisticsHelper.Init(Container.Resolve<IStatisticRecorder>(), Container.Resolve<IUserSettings>(), "EyeXSettings");
            return this;
        }

        /// <summary>
        /// GetTypes throws ReflectionTypeLoadException when some types fail to load; its Types
        /// array then holds null for those, so nulls are filtered out. The IsAssignableFrom probe
        /// only checks for a TypeLoadException, and skips any type whose base types can't be
        /// resolved.
        /// </summary>
        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types;
            }

            foreach (var type in types.Where(t => t != null && t.IsPublic))
            {
                try
                {
                    typeof(Screen).IsAssignableFrom(type);
                }
                catch (TypeLoadException)
                {
                    continue;
                }

                yield return type;
            }
        }

        public void SetMachineValue(string key, string name, object value)
        {
            // Opens the key, creating it if it is absent; SetValue stores an int as a DWORD and a
            // string as a string value.
            using (var registryKey = Registry.LocalMachine.CreateSubKey(Hklm + key))
            {
                registryKey.SetValue(name, value);
            }
            _machineKeys.Add(Hklm + key);
        }

        public void Dispose()
        {
            Container?.Dispose();
            Host?.Dispose();
            // Deletes the whole tree of each recorded key, and then clears the same user settings
            // key the constructor cleared.
            _machineKeys.ForEach(k => Registry.LocalMachine.DeleteSubKeyTree(k, false));
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Tobii\EyeX\Settings", false);
            Environment.SetEnvironmentVariable("EYEX_ENGINE_STATES", null);
            File.Delete(_statesFile);
        }
    }
}
