using System;
using System.Linq;
using Caliburn.Micro;
using Tobii.EyeX.Interaction.Settings.Configuration;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels.SettingsItem;

namespace Tobii.EyeX.Interaction.Settings.UI.Utilities
{
    static class Extensions
    {
        internal static int ToCentimeters(this int mm)
        {
            // Convert.ToInt32 rounds halves to even, so 14 mm gives 1, 15 mm gives 2 and 25 mm
            // also gives 2.
            return Convert.ToInt32(mm / 10.0);
        }

        internal static int ToMillimeters(this int cm)
        {
            return cm * 10;
        }

        /// <summary>
        /// The delegate is re-evaluated on every call. It gives false when beta mode is on, or when
        /// no non-null dependent item is both beta and visible, including when the array is empty.
        /// </summary>
        public static Func<bool> CreateIsVisibleFuncForBetaHint(this IUserSettings userSettings, params ISettingItemDetailed[] dependentItems)
        {
            return () => !userSettings.BetaMode.Enabled                 // Only show if BetaMode is false (disabled).
                         && dependentItems.Any(t=>t != null && t.IsBeta && t.IsVisible);    // Show the hint on the first setting initiator that is visible. The user will see the hint this way.
        }

        public static void RefreshChildren(this ISettingItemParentDetailed parent)
        {
            // Only children deriving from PropertyChangedBase are refreshed; others are skipped
            // silently.
            foreach (var child in parent.Children.OfType<PropertyChangedBase>())
            {
                child.Refresh();
            }
        }
    }
}
