/*
 * Creates a Windows version constraint for each attribute passed in.
 */
using Tobii.EyeX.Interaction.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;

namespace Tobii.EyeX.Interaction.Core.Constraints
{
    public class WindowsVersionConstraintFactory : IConstraintFactory<WindowsVersionConstraintAttribute>
    {
        public IConstraint CreateConstraint(WindowsVersionConstraintAttribute attribute)
        {
            // The registry is read again for every constraint created.
            return new WindowsVersionConstraint(attribute);
        }
    }
}
