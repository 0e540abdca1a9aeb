/*
 * Creates tracking-device capability constraints from the engine context. Unlike the
 * display-config factory, it passes the requesting attribute through, so whatever the attribute
 * carries reaches the constraint. A new constraint is built on each call.
 */
using Tobii.EyeX.Interaction.Core.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;
using Tobii.EyeX.Model;

namespace Tobii.EyeX.Interaction.Foundation.Constraints
{
    public class HighestEverConnectedTrackingDeviceCapabilityConstraintFactory
        : IConstraintFactory<HighestEverConnectedTrackingDeviceCapabilityConstraintAttribute>
    {
        private readonly IContext _context;

        public HighestEverConnectedTrackingDeviceCapabilityConstraintFactory(IContext context)
        {
            _context = context;
        }

        public IConstraint CreateConstraint(HighestEverConnectedTrackingDeviceCapabilityConstraintAttribute attribute)
        {
            return new TrackingDeviceCapabilityConstraint(_context, attribute);
        }
    }
}
