/*
 * Registers the core services of the settings application in the Windsor container: settings
 * storage, user settings, statistics recording, the availability controller with its constraint
 * factory manager, troubleshooting and input handling. InputAcquisitionProfile is registered as
 * its own concrete type.
 */
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using Tobii.Common.Input.BackparsingEngine;
using Tobii.Common.Input.BackparsingEngine.Acquisition;
using Tobii.EyeX.Interaction.Core.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Core.Statistics;
using Tobii.EyeX.Interaction.Foundation.Applications;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Settings.Configuration;
using Tobii.EyeX.Interaction.Settings.Framework;
using Tobii.EyeX.Interaction.Settings.ProviderV2;
using Tobii.EyeX.Interaction.Settings.UI.Bootstrapping;

namespace Tobii.EyeX.Interaction.Core.Bootstrapping
{
    public class CoreInstaller : IWindsorInstaller
    {
        /// <summary>
        /// Components get Windsor's default singleton lifestyle, so every consumer shares one
        /// UserSettings, one StatisticRecorder and one AvailabilityController. A
        /// StatisticsHelper.Init call on the resolved recorder therefore affects all of its users.
        /// </summary>
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            // The interceptor is registered first, so it is the ISettingsProvider that wraps the registry provider.
            container.Register(
                Component.For<ISettingsProvider>().ImplementedBy<SettingsProviderStatisticsInterceptor>(),
                Component.For<ISettingsProvider>().ImplementedBy<RegistrySettingsProvider>(),
                Component.For<IUserSettings>().ImplementedBy<UserSettings>(),
                Component.For<IStatisticRecorder>().ImplementedBy<StatisticRecorder>(),
                Component.For<IConstraintFactoryManager>().ImplementedBy<WindsorConstraintFactoryManager>(),
                Component.For<IAvailabilityController>().ImplementedBy<AvailabilityController>(),
                Component.For<ITroubleshootStarter>().ImplementedBy<TroubleshootStarter>(),
                Component.For<InputAcquisitionProfile>(),
                Component.For<IInputEngine>().ImplementedBy<WpfInputEngine>());
        }
    }
}
