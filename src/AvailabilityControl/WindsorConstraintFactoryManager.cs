/*
 * Stores constraint factories in the Windsor kernel under their closed IConstraintFactory<T> type
 * and finds them again by an attribute's runtime type. Registration adds an existing instance;
 * lookup resolves the factory and calls CreateConstraint through reflection.
 */
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;

namespace Tobii.EyeX.Interaction.Settings.AvailabilityControl
{
    public class WindsorConstraintFactoryManager : IConstraintFactoryManager
    {
        private readonly IKernel _kernel;

        public WindsorConstraintFactoryManager(IKernel kernel)
        {
            _kernel = kernel;
        }

        public void RegisterFactoryForAttribute<T>(IConstraintFactory<T> constraintFactory) where T : ConstraintAttribute
        {
            _kernel.Register(Component.For<IConstraintFactory<T>>().Instance(constraintFactory));
        }

        public IConstraint GetConstraint<T>(T constraintAttribute) where T : ConstraintAttribute
        {
            // Uses the runtime type rather than T, because callers may hold the attribute as
            // ConstraintAttribute. For example, a WindowsVersionConstraintAttribute resolves
            // IConstraintFactory<WindowsVersionConstraintAttribute>. If no factory is registered,
            // Resolve throws.
            var factoryType = typeof(IConstraintFactory<>).MakeGenericType(constraintAttribute.GetType());
            var factory = _kernel.Resolve(factoryType);
            // A reflection invoke wraps any exception thrown by the factory in a
            // TargetInvocationException.
            return (IConstraint)factoryType.GetMethod("CreateConstraint").Invoke(factory, new object[] { constraintAttribute });
        }
    }
}
