// Stand-in for Tobii.Common.Input's modifier and button-state enums (modifier flags have WPF's ModifierKeys values).
using System;

namespace Tobii.Common.Input
{
    [Flags]
    public enum ModifierKeys
    {
        None = 0,
        Alt = 1,
        Ctrl = 2,
        Shift = 4,
        Win = 8
    }

    public enum ButtonState
    {
        Press,
        Release
    }
}
