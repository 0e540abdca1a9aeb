/*
 * Constraint that reads the Windows major version from the registry once, at construction, and
 * compares it with the attribute's minimum; its level never changes after that.
 */
using System;
using Microsoft.Win32;
using Tobii.EyeX.Interaction.Core.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;

namespace Tobii.EyeX.Interaction.Core.Constraints
{
    public class WindowsVersionConstraint : IConstraint
    {
        private const string CurrentVersionKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion";

        public WindowsVersionConstraint(WindowsVersionConstraintAttribute attribute)
        {
            var majorVersion = Registry.GetValue(CurrentVersionKey, "CurrentMajorVersionNumber", null) as int?;
            // Falls back to the dotted CurrentVersion string when the numeric value is absent,
            // taking the part before the first dot; for example, "6.3" gives 6.
            if (majorVersion == null
                && int.TryParse((Registry.GetValue(CurrentVersionKey, "CurrentVersion", null) as string)?.Split('.')[0], out var parsed))
            {
                majorVersion = parsed;
            }

            // A version that is still unknown stays null, and a lifted comparison with null is
            // false, so FalseValue applies.
            Level = majorVersion >= attribute.MinimumMajorVersion ? ConstraintLevel.None : attribute.FalseValue;
        }

        public event EventHandler Changed
        {
            add { }
            remove { }
        }

        public ConstraintLevel Level { get; }
    }
}
