/*
 * Attribute requiring a minimum Windows major version. On older or unreadable versions the
 * constraint applies FalseValue, which is fixed at Functional.
 */
using Tobii.EyeX.Interaction.Core.Settings.AvailabilityControl;

namespace Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes
{
    public class WindowsVersionConstraintAttribute : ConstraintAttribute
    {
        public WindowsVersionConstraintAttribute(int minimumMajorVersion)
        {
            MinimumMajorVersion = minimumMajorVersion;
        }

        public int MinimumMajorVersion { get; }

        public ConstraintLevel FalseValue { get; } = ConstraintLevel.Functional;
    }
}
