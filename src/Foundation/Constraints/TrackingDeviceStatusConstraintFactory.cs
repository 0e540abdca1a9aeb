/*
 * Creates tracking-device-status constraints that all share one injected status observer.
 * FoundationInstaller registers that observer, so every constraint built here reads the same
 * device state. The attribute itself is ignored.
 */
using Tobii.EyeX.Interaction.Core.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Foundation.Device;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;

namespace Tobii.EyeX.Interaction.Foundation.Constraints
{
    public class TrackingDeviceStatusConstraintFactory : IConstraintFactory<TrackingDeviceStatusConstraintAttribute>
    {
        private readonly IEyeTrackingDeviceStatusObserver _statusObserver;

        public TrackingDeviceStatusConstraintFactory(IEyeTrackingDeviceStatusObserver statusObserver)
        {
            _statusObserver = statusObserver;
        }

        public IConstraint CreateConstraint(TrackingDeviceStatusConstraintAttribute attribute)
        {
            return new TrackingDeviceStatusConstraint(_statusObserver);
        }
    }
}
