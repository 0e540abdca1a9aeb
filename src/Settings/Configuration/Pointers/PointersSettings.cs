/*
 * Groups the pointer features, namely motion warp, button warp and mouse clone, each under a child
 * path built by Path. The whole group's availability is tied to the tracking-device status
 * constraint, which TrackingDeviceStatusConstraintFactory builds from the shared status observer.
 */
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;
using Tobii.EyeX.Interaction.Settings.Framework;

namespace Tobii.EyeX.Interaction.Settings.Configuration.Pointers
{
    [TrackingDeviceStatusConstraint]
    public class PointersSettings : SettingsGroup
    {
        public PointersSettings(ISettingsProvider provider, string path) : base(provider, path)
        {
            MotionWarp = new MotionWarpSettings(provider, Path("MotionWarp"));
            ButtonWarp = new ButtonWarpSettings(provider, Path("ButtonWarp"));
            MouseClone = new MouseCloneSettings(provider, Path("MouseClone"));
        }

        public MotionWarpSettings MotionWarp { get; }

        public ButtonWarpSettings ButtonWarp { get; }

        public MouseCloneSettings MouseClone { get; }
    }
}
