/*
 * Declares builders for setting view models. Each item is bound to its setting through get and set
 * delegates, and to its state through isVisible and isEnabled delegates.
 */
using System;

namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.SettingsItem
{
    public interface ISettingItemFactory
    {
        /// <summary>
        /// Keyboard-shortcut and toggle items are returned as parents, so other items can be nested
        /// under them through Children.
        /// </summary>
        ISettingItemParentDetailed CreateKeyboardShortcutSettingViewModel(string title, string description, Func<string> getValue, Action<string> setValue, Func<bool> isVisible, Func<bool> isEnabled);

        ISettingItemParentDetailed CreateToggleSettingViewModel(string title, string description, Func<bool> getValue, Action<bool> setValue, Func<bool> isVisible, Func<bool> isEnabled);

        ISettingItemDetailed CreateCheckboxSettingViewModel(string title, Func<bool> getValue, Action<bool> setValue, Func<bool> isVisible, Func<bool> isEnabled);

        ISettingItemDetailed CreateIntegerSettingViewModel(string title, Func<int> getValue, Action<int> setValue, Func<bool> isVisible, Func<bool> isEnabled, int minimum = 1, int maximum = 10, int changeStep = 1, string unitsOfMeasurePostfix = null);
        /// <summary>
        /// Both overloads share their leading parameters and defaults. A call that names neither
        /// unitsOfMeasurePostfix nor displayValueFunc, or that passes a bare null last, is
        /// ambiguous and will not compile.
        /// </summary>
        ISettingItemDetailed CreateIntegerSettingViewModel(string title, Func<int> getValue, Action<int> setValue, Func<bool> isVisible, Func<bool> isEnabled, int minimum = 1, int maximum = 10, int changeStep = 1, Func<int, string> displayValueFunc = null);
        
        ISettingItem CreateBetaHint(Func<bool> isVisible, Func<bool> isEnabled);
    }
}
