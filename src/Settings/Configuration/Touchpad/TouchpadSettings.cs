/*
 * Groups the touchpad features, namely touch click, instant warp, gaze scroll and pinch, each
 * under a child path. Availability combines a Windows version constraint (10), the tracking-device
 * status constraint and the Synaptics touchpad constraint. SynapticsTouchpadConstraintFactory
 * builds the last, which becomes Invisible when no driver version is found.
 */
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;
using Tobii.EyeX.Interaction.Settings.Framework;

namespace Tobii.EyeX.Interaction.Settings.Configuration.Touchpad
{
    [WindowsVersionConstraint(10)]
    [TrackingDeviceStatusConstraint]
    [SynapticsTouchpadConstraint]
    public class TouchpadSettings : SettingsGroup
    {
        public TouchpadSettings(ISettingsProvider provider, string path) : base(provider, path)
        {
            TouchClick = new TouchClickSettings(provider, Path("TouchClick"));
            WarpInstantly = new TouchClickWarpInstantlySettings(provider, Path("WarpInstantly"));
            GazeScroll = new TouchpadGazeScrollSettings(provider, Path("GazeScroll"));
            TouchpadPinch = new TouchpadPinchSettings(provider, Path("TouchpadPinch"));
        }

        public TouchClickSettings TouchClick { get; }

        public TouchClickWarpInstantlySettings WarpInstantly { get; }

        public TouchpadGazeScrollSettings GazeScroll { get; }

        public TouchpadPinchSettings TouchpadPinch { get; }
    }
}
