/*
 * Sets the availability of the precision touchpad settings according to whether
 * IPtpDeviceNameService reports a device name.
 */
using Tobii.EyeX.Interaction.Core.Constraints;
using Tobii.EyeX.Interaction.Core.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.PtpDriverClient;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;

namespace Tobii.EyeX.Interaction.Modules.PrecisionTouchpad.Configuration
{
    public class PrecisionTouchpadConstraintFactory : IConstraintFactory<PrecisionTouchpadConstraintAttribute>
    {
        private readonly IPtpDeviceNameService _deviceNameService;

        public PrecisionTouchpadConstraintFactory(IPtpDeviceNameService deviceNameService)
        {
            _deviceNameService = deviceNameService;
        }

        public IConstraint CreateConstraint(PrecisionTouchpadConstraintAttribute attribute)
        {
            // The name is read anew on every call. A null or empty name gives the Invisible level,
            // and any other name gives None, so a device that appears later is seen by the next
            // constraint created.
            return new PredefinedConstraint(string.IsNullOrEmpty(_deviceNameService.GetDeviceName()) ? ConstraintLevel.Invisible : ConstraintLevel.None);
        }
    }
}
