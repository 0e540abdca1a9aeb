/*
 * Registers the command messenger and the about-tab integration test module in the Windsor
 * container, so both can be resolved through their interfaces.
 */
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using Tobii.EyeX.Integration.Framework;
using Tobii.EyeX.Integration.Framework.TestModule;
using Tobii.EyeX.Interaction.Settings.ProviderV2;
using Tobii.EyeX.Interaction.Settings.UI.TestModules;

namespace Tobii.EyeX.Interaction.Settings.UI.Bootstrapping
{
    public class SettingsIntegrationTestInstaller: IWindsorInstaller
    {
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            container.Register(Component.For<ICommandMessenger>().ImplementedBy<CommandMessenger>());


            // The explicit name keeps this registration apart from any other ITestModule
            // registered in the same container.
            container.Register(Component.For<ITestModule>()
                .ImplementedBy<AboutTabTestModule>().Named("AboutTabTestModule"));
        }

    }
}
