/*
 * Registers the EyeX host's context in Windsor as the shared IContext. It also registers the
 * device-status observer and three key-binding observers, each of which takes that context through
 * its constructor. The host is captured at construction, but its Context property is read only
 * when Install runs.
 */
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using Tobii.EyeX.Framework;
using Tobii.EyeX.Interaction.Foundation.Device;
using Tobii.EyeX.Interaction.Foundation.States;
using Tobii.EyeX.Model;

namespace Tobii.EyeX.Interaction.Foundation.Bootstrapping
{
    public class FoundationInstaller : IWindsorInstaller
    {
        /// <summary>
        /// Holds the host until Install reads its Context property.
        /// </summary>
        private readonly EyeXHost _host;

        public FoundationInstaller(EyeXHost host)
        {
            _host = host;
        }

        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            // The pan step and zoom observers are registered by the settings panel's installer.
            container.Register(
                Component.For<IContext>().Instance(_host.Context),
                Component.For<IEyeTrackingDeviceStatusObserver>().ImplementedBy<EyeTrackingDeviceStatusObserver>(),
                Component.For<ActivationKeyBindingStateObserver>(),
                Component.For<PanKeyBindingStateObserver>(),
                Component.For<GuestCalibrationBindingStateObserver>());
        }
    }
}
