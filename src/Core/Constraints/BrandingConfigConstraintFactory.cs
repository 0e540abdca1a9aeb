/*
 * Turns a branding configuration attribute into a fixed-level constraint by asking the branding
 * manager whether the attribute's settings type is enabled.
 */
using Branding.Framework;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;

namespace Tobii.EyeX.Interaction.Core.Constraints
{
    public class BrandingConfigConstraintFactory : IConstraintFactory<BrandingConfigConstraintAttribute>
    {
        private readonly IBrandingManager _brandingManager;

        public BrandingConfigConstraintFactory(IBrandingManager brandingManager)
        {
            _brandingManager = brandingManager;
        }

        public IConstraint CreateConstraint(BrandingConfigConstraintAttribute attribute)
        {
            // Decided once, at creation, and never re-evaluated. For example, with default values
            // a disabled type yields Invisible and an enabled one yields None.
            return new PredefinedConstraint(_brandingManager.IsEnabled(attribute.SettingsType) ? attribute.TrueValue : attribute.FalseValue);
        }
    }
}
