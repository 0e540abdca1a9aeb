/*
 * Attribute that ties a type's availability to a branding setting. It names the settings type to
 * check and the levels to use when that type is enabled or disabled.
 */
using System;
using Tobii.EyeX.Interaction.Core.Settings.AvailabilityControl;

namespace Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes
{
    public class BrandingConfigConstraintAttribute : ConstraintAttribute
    {
        public BrandingConfigConstraintAttribute(Type settingsType)
        {
            SettingsType = settingsType;
        }

        public Type SettingsType { get; }

        /// <summary>
        /// When left unset, this is None, so an enabled settings type gets no restriction.
        /// </summary>
        public ConstraintLevel TrueValue { get; set; }

        public ConstraintLevel FalseValue { get; set; } = ConstraintLevel.Invisible;
    }
}
