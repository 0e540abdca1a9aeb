/*
 * Groups the presence features: wake on gaze, screen dimming, display turn-on and stay-awake, each
 * under a child path. A master Enabled flag, on by default, sits alongside them. Availability
 * combines a Windows version constraint (10), the tracking-device status constraint and the
 * display-configuration constraint. FoundationConstraintsFactoriesInstaller registers the
 * factories for the last two.
 */
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;
using Tobii.EyeX.Interaction.Settings.Framework;

namespace Tobii.EyeX.Interaction.Settings.Configuration.Presence
{
    [WindowsVersionConstraint(10)]
    [TrackingDeviceStatusConstraint]
    [DisplayConfigConstraint]
    public class PresenceSettings : SettingsGroup
    {
        public PresenceSettings(ISettingsProvider provider, string path) : base(provider, path)
        {
            WakeOnGaze = new WakeOnGazeSettings(provider, Path("WakeOnGaze"));
            DimScreen = new DimScreenSettings(provider, Path("DimScreen"));
            TurnOnDisplay = new TurnOnDisplaySettings(provider, Path("TurnOnDisplay"));
            StayAwake = new StayAwakeSettings(provider, Path("StayAwake"));
        }

        public WakeOnGazeSettings WakeOnGaze { get; }

        public DimScreenSettings DimScreen { get; }

        public TurnOnDisplaySettings TurnOnDisplay { get; }

        public StayAwakeSettings StayAwake { get; }

        public bool Enabled { get => Get(true); set => Set(value); }
    }
}
