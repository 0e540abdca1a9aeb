/*
 * Contract for reading the eye-tracking device status, with a validity flag, and for being
 * notified when it changes.
 */
using System;
using Tobii.EyeX.Interaction.Core.EngineStates;

namespace Tobii.EyeX.Interaction.Foundation.Device
{
    public interface IEyeTrackingDeviceStatusObserver
    {
        event EventHandler<EngineStateValue<EyeTrackingDeviceStatus>> Changed;

        EngineStateValue<EyeTrackingDeviceStatus> Value { get; }
    }
}
