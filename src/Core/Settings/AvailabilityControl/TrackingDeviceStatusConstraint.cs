/*
 * Reports why eye tracking is unusable without restricting anything: its level is always None, and
 * its justifications are read from the device status observer on each enumeration. Observer
 * changes are forwarded as Changed, so a subscriber can re-read the justifications.
 */
using System;
using System.Collections.Generic;
using Tobii.EyeX.Interaction.Foundation.Device;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl;

namespace Tobii.EyeX.Interaction.Core.Settings.AvailabilityControl
{
    public class TrackingDeviceStatusConstraint : IJustifyingEnumerableConstraint<TrackingDeviceStatusConstraint.JustificationEnum>
    {
        private readonly IEyeTrackingDeviceStatusObserver _statusObserver;

        public TrackingDeviceStatusConstraint(IEyeTrackingDeviceStatusObserver statusObserver)
        {
            _statusObserver = statusObserver;
            _statusObserver.Changed += (sender, e) => Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only two distinct values exist: every alias equals Paused (0) or Disconnected (1), so
        /// comparisons cannot tell aliases apart.
        /// </summary>
        public enum JustificationEnum
        {
            Paused,
            Pause = Paused,
            DevicePaused = Paused,
            EyetrackingPaused = Paused,
            Disconnected,
            NoDevice = Disconnected,
            DeviceDisconnected = Disconnected,
            EyetrackingDisconnected = Disconnected,
            InvalidTrackingMode = Disconnected
        }

        public event EventHandler Changed;

        /// <summary>
        /// Constant, so combining this constraint with others never changes their level.
        /// </summary>
        public ConstraintLevel Level => ConstraintLevel.None;

        public IEnumerable<JustificationEnum> Justifications
        {
            get
            {
                var status = _statusObserver.Value;
                // An invalid status counts as disconnected. At most one justification is produced,
                // and any other valid status yields none.
                if (!status.IsValid || status.Value == EyeTrackingDeviceStatus.DeviceNotConnected)
                {
                    yield return JustificationEnum.Disconnected;
                }
                else if (status.Value == EyeTrackingDeviceStatus.Paused)
                {
                    yield return JustificationEnum.Paused;
                }
            }
        }
    }
}
