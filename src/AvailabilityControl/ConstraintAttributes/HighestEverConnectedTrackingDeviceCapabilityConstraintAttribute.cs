/*
 * Attribute naming a device capability and the constraint levels used when that capability is or
 * isn't present; both levels default to None.
 */
using Tobii.EyeX.Interaction.Core.Settings.AvailabilityControl;

namespace Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes
{
    public class HighestEverConnectedTrackingDeviceCapabilityConstraintAttribute : ConstraintAttribute
    {
        public DeviceCapability DeviceCapability { get; set; }

        public ConstraintLevel TrueValue { get; set; }

        public ConstraintLevel FalseValue { get; set; }
    }
}
