/*
 * Exposes the engine's eye-tracking state path as a typed device status. It wraps an
 * ExtendedEngineStateObserver and re-raises its changes with this instance as the sender.
 */
using System;
using Tobii.EyeX.Interaction.Core.EngineStates;
using Tobii.EyeX.Model;

namespace Tobii.EyeX.Interaction.Foundation.Device
{
    public class EyeTrackingDeviceStatusObserver : IEyeTrackingDeviceStatusObserver
    {
        private readonly States.ExtendedEngineStateObserver<EyeTrackingDeviceStatus> _observer;

        public EyeTrackingDeviceStatusObserver(IContext context)
        {
            _observer = new States.ExtendedEngineStateObserver<EyeTrackingDeviceStatus>(context, "eyeTracking.state");
            // The inner add fires once immediately, while this class's Changed still has no
            // subscribers. Later subscribers therefore see only subsequent changes, so they should
            // read Value for the current status.
            _observer.Changed += (sender, e) => Changed?.Invoke(this, e);
        }

        public event EventHandler<EngineStateValue<EyeTrackingDeviceStatus>> Changed;

        public EngineStateValue<EyeTrackingDeviceStatus> Value => _observer.Value;
    }
}
