/*
 * Contract for the whole user settings tree: a sub-settings object per feature area, three
 * directly stored top-level values, an update event and a reset. Callers reach nested values
 * through the group properties, for example Pointers.MotionWarp.Enabled. They subscribe to
 * SettingsUpdated to hear of changes in the underlying settings provider.
 */
using System;
using Tobii.EyeX.Interaction.Settings.Configuration.JustType;
using Tobii.EyeX.Interaction.Settings.Configuration.Moonshot;
using Tobii.EyeX.Interaction.Settings.Configuration.Pointers;
using Tobii.EyeX.Interaction.Settings.Configuration.PrecisionTouchpad;
using Tobii.EyeX.Interaction.Settings.Configuration.Presence;
using Tobii.EyeX.Interaction.Settings.Configuration.Touchpad;
using Tobii.EyeX.Interaction.Settings.Configuration.WindowsCore;
using Tobii.EyeX.Interaction.Settings.Framework;

namespace Tobii.EyeX.Interaction.Settings.Configuration
{
    public interface IUserSettings
    {
        event EventHandler<SettingsUpdatedEventArgs> SettingsUpdated;

        WindowsCoreSettings WindowsCore { get; }

        JustTypeSettings JustType { get; }

        BetaModeSettings BetaMode { get; }

        ReleaseMaturity ReleaseMaturityLevel { get; set; }

        bool TransmitUsageData { get; set; }

        bool TransmitLogging { get; set; }

        LocalizationSettings Localization { get; }

        SecuritySettings Security { get; }

        PresenceSettings Presence { get; }

        MoonshotSettings Moonshot { get; }

        PointersSettings Pointers { get; }

        PrecisionTouchpadSettings PrecisionTouchpad { get; }

        TouchpadSettings Touchpad { get; }

        void Reset();
    }
}
