/*
 * Registers constraint factories for four attribute types in Windsor, keyed by the closed
 * IConstraintFactory<T> type so the factory manager can resolve them from an attribute's runtime
 * type. The container injects the factories' own dependencies, such as user settings or the
 * branding manager.
 */
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using Tobii.EyeX.Interaction.Core.Constraints;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;

namespace Tobii.EyeX.Interaction.Core.Bootstrapping
{
    public class CoreConstraintsFactoriesInstaller : IWindsorInstaller
    {
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            // An attribute type with no factory registered here or through
            // RegisterFactoryForAttribute cannot be turned into a constraint, so adding a type
            // that carries it to the controller throws.
            container.Register(
                Component.For<IConstraintFactory<PredefinedConstraintAttribute>>().ImplementedBy<PredefinedConstraintFactory>(),
                Component.For<IConstraintFactory<BrandingConfigConstraintAttribute>>().ImplementedBy<BrandingConfigConstraintFactory>(),
                Component.For<IConstraintFactory<WindowsVersionConstraintAttribute>>().ImplementedBy<WindowsVersionConstraintFactory>(),
                Component.For<IConstraintFactory<BetaConstraintAttribute>>().ImplementedBy<BetaConstraintFactory>());
        }
    }
}
