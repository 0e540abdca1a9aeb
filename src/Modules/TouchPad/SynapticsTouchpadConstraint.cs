/*
 * Fixes a constraint level and a justification list at construction from the touchpad driver's
 * major version. Neither changes afterwards. A missing version gives Invisible, and a version
 * below the minimum gives Functional. Otherwise Level stays at the enum's default and the
 * justification list is empty.
 */
using System;
using System.Collections.Generic;
using Tobii.EyeX.Interaction.Core.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl;

namespace Tobii.EyeX.Interaction.Modules.TouchPad
{
    public class SynapticsTouchpadConstraint : IJustifyingEnumerableConstraint<SynapticsTouchpadConstraint.JustificationEnum>
    {
        /// <summary>
        /// For example, driver version 18 yields Functional with the below-limit justification,
        /// while 19 or 20 yields no justification.
        /// </summary>
        private const int MinimumDriverMajorVersion = 19;

        public SynapticsTouchpadConstraint(SynapticsTouchpadInfoProvider infoProvider)
        {
            var driverMajorVersion = infoProvider.DriverMajorVersion;
            if (driverMajorVersion == null)
            {
                Level = ConstraintLevel.Invisible;
                Justifications = new[] { JustificationEnum.DeviceConfigurationSYNAPTICTouchpadButNoneDetected };
            }
            else if (driverMajorVersion < MinimumDriverMajorVersion)
            {
                Level = ConstraintLevel.Functional;
                Justifications = new[] { JustificationEnum.SDKVersionBelowSpecifiedLImit };
            }
            else
            {
                Justifications = new JustificationEnum[0];
            }
        }

        public enum JustificationEnum
        {
            SDKVersionBelowSpecifiedLImit,
            DeviceConfigurationSYNAPTICTouchpadButNoneDetected
        }

        /// <summary>
        /// Handlers are neither kept nor called, since Level and Justifications never change after
        /// construction.
        /// </summary>
        public event EventHandler Changed
        {
            add { }
            remove { }
        }

        public ConstraintLevel Level { get; }

        public IEnumerable<JustificationEnum> Justifications { get; }
    }
}
