/*
 * Constraint whose level depends on whether the engine's highest-ever-connected eye tracker
 * capabilities include the capability named by the attribute. It observes that engine state and
 * raises Changed whenever the observer does.
 */
using System;
using Tobii.EyeX.Interaction.Foundation.States;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;
using Tobii.EyeX.Model;

namespace Tobii.EyeX.Interaction.Core.Settings.AvailabilityControl
{
    public class TrackingDeviceCapabilityConstraint : IConstraint
    {
        private readonly HighestEverConnectedTrackingDeviceCapabilityConstraintAttribute _attribute;
        private readonly ExtendedEngineStateObserver<DeviceCapability> _capabilities;

        public TrackingDeviceCapabilityConstraint(IContext context, HighestEverConnectedTrackingDeviceCapabilityConstraintAttribute attribute)
        {
            _attribute = attribute;
            _capabilities = new ExtendedEngineStateObserver<DeviceCapability>(context, "eyeTracking.highestEverConnectedCapabilities");
            _capabilities.Changed += (sender, e) => Changed?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler Changed;

        /// <summary>
        /// Every flag of the attribute's capability must be present. For example, capabilities
        /// Tracking|PrecisionTouchPad (3) checked against TouchPadDriver (4) give FalseValue, while
        /// a None capability always matches and gives TrueValue.
        /// </summary>
        public ConstraintLevel Level => _capabilities.Value.Value.HasFlag(_attribute.DeviceCapability) ? _attribute.TrueValue : _attribute.FalseValue;
    }
}
