/*
 * Registers the constraint factories for three availability attributes with the Castle Windsor
 * container: tracking-device status, highest-ever device capability and display configuration. The
 * container finds a factory by its closed IConstraintFactory<TAttribute> type, so each attribute
 * type maps to exactly one implementation here. The factories' own dependencies, IContext and
 * IEyeTrackingDeviceStatusObserver, come from FoundationInstaller's registrations.
 */
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using Tobii.EyeX.Interaction.Foundation.Constraints;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;

namespace Tobii.EyeX.Interaction.Foundation.Bootstrapping
{
    public class FoundationConstraintsFactoriesInstaller : IWindsorInstaller
    {
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            container.Register(
                Component.For<IConstraintFactory<TrackingDeviceStatusConstraintAttribute>>().ImplementedBy<TrackingDeviceStatusConstraintFactory>(),
                Component.For<IConstraintFactory<HighestEverConnectedTrackingDeviceCapabilityConstraintAttribute>>().ImplementedBy<HighestEverConnectedTrackingDeviceCapabilityConstraintFactory>(),
                Component.For<IConstraintFactory<DisplayConfigConstraintAttribute>>().ImplementedBy<DisplayConfigConstraintFactory>());
        }
    }
}
