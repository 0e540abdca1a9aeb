/*
 * Bit flags for device capabilities, so one value can report several at once.
 */
using System;

namespace Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes
{
    [Flags]
    public enum DeviceCapability
    {
        None = 0,
        Tracking = 1,
        PrecisionTouchPad = 2,
        TouchPadDriver = 4
    }
}
