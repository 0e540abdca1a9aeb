using System;
using System.Runtime.CompilerServices;
using Caliburn.Micro;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;

namespace Tobii.EyeX.Interaction.Settings.UI.Bootstrapping
{
    /// <summary>
    /// Finds constraint factories in a Caliburn.Micro SimpleContainer by the attribute's runtime
    /// type.
    /// </summary>
    public class SimpleContainerConstraintFactoryManager : IConstraintFactoryManager
    {
        private readonly SimpleContainer _container;

        public SimpleContainerConstraintFactoryManager(SimpleContainer container)
        {
            _container = container;
        }

        public void RegisterFactoryForAttribute<T>(IConstraintFactory<T> constraintFactory) where T : ConstraintAttribute
        {
            // Always throws; factories must be registered in the container instead.
            throw new InvalidOperationException("All factories should be registered through container");
        }

        public IConstraint GetConstraint<T>(T constraintAttribute) where T : ConstraintAttribute
        {
            // Uses the runtime type, not T. An attribute passed as ConstraintAttribute still
            // resolves the factory for its own concrete type.
            Type factoryType = typeof(IConstraintFactory<>).MakeGenericType(constraintAttribute.GetType());
            
            //Retrieving constraint like this is a bit ugly and breaks down if one has multiple implementations of the interface,
            //one normally do not retrieve from the container like this

            object factory = _container.GetInstance(factoryType, null);

            // Invoked by reflection, so an exception thrown by the factory arrives wrapped in
            // TargetInvocationException.
            return (IConstraint) factoryType.GetMethod("CreateConstraint")
                .Invoke(factory, new object[] { constraintAttribute });
        }
    }
}
