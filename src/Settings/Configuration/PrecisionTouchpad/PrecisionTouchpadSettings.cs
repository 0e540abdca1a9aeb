/*
 * Groups the precision touchpad warp and scroll settings under child paths. Its constraint
 * attribute is served by PrecisionTouchpadConstraintFactory, which gives the Invisible level when
 * no device name is found in the registry.
 */
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;
using Tobii.EyeX.Interaction.Settings.Framework;

namespace Tobii.EyeX.Interaction.Settings.Configuration.PrecisionTouchpad
{
    [PrecisionTouchpadConstraint]
    public class PrecisionTouchpadSettings : SettingsGroup
    {
        public PrecisionTouchpadSettings(ISettingsProvider provider, string path) : base(provider, path)
        {
            Warp = new PtpWarpSettings(provider, Path("Warp"));
            Scroll = new PtpScrollSettings(provider, Path("Scroll"));
        }

        public PtpWarpSettings Warp { get; }

        public PtpScrollSettings Scroll { get; }
    }
}
