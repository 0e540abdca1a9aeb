/*
 * Builds the setting view models and hands each the caller's getter, setter, visibility and
 * enablement delegates. Only keyboard-shortcut items get the dialog shower the factory holds.
 * Toggles and shortcuts are returned as parent items with a Children list, checkboxes and integers
 * as detailed items, and the beta hint as a plain item.
 */
using System;

namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.SettingsItem
{
    public class SettingItemFactory : ISettingItemFactory
    {
        private readonly ISelectShortcutDialogShower _selectShortcutDialogShower;

        public SettingItemFactory(ISelectShortcutDialogShower selectShortcutDialogShower)
        {
            _selectShortcutDialogShower = selectShortcutDialogShower;
        }

        public ISettingItemParentDetailed CreateKeyboardShortcutSettingViewModel(string title, string description,
            Func<string> getValue, Action<string> setValue, Func<bool> isVisible, Func<bool> isEnabled)
        {
            return new KeyboardShortcutSettingViewModel(title, description, getValue, setValue, isVisible, isEnabled,
                _selectShortcutDialogShower);
        }

        public ISettingItemParentDetailed CreateToggleSettingViewModel(string title, string description,
            Func<bool> getValue, Action<bool> setValue, Func<bool> isVisible, Func<bool> isEnabled)
        {
            return new ToggleBaseBoolSettingViewModel(title, description, getValue, setValue, isVisible, isEnabled);
        }

        public ISettingItemDetailed CreateCheckboxSettingViewModel(string title, Func<bool> getValue, Action<bool> setValue,
            Func<bool> isVisible, Func<bool> isEnabled)
        {
            return new CheckboxBaseBoolSettingViewModel(title, getValue, setValue, isVisible, isEnabled);
        }

        /// <summary>
        /// Defaults give a range of 1 to 10 in steps of 1. This overload shows the value with a
        /// fixed suffix appended.
        /// </summary>
        public ISettingItemDetailed CreateIntegerSettingViewModel(string title, Func<int> getValue, Action<int> setValue,
            Func<bool> isVisible, Func<bool> isEnabled, int minimum = 1,
            int maximum = 10, int changeStep = 1,
            string unitsOfMeasurePostfix = null)
        {
            return new IntegerSettingViewModel(title, getValue, setValue, isVisible, isEnabled, minimum, maximum, changeStep, unitsOfMeasurePostfix);
        }

        /// <summary>
        /// This overload differs from the one above only in its last parameter. A call that omits
        /// that argument, or passes a bare null, matches both overloads and will not compile. The
        /// argument must be passed with a definite type.
        /// </summary>
        public ISettingItemDetailed CreateIntegerSettingViewModel(string title, Func<int> getValue, Action<int> setValue,
            Func<bool> isVisible, Func<bool> isEnabled, int minimum = 1,
            int maximum = 10, int changeStep = 1,
            Func<int, string> displayValueFunc = null)
        {
            return new IntegerSettingViewModel(title, getValue, setValue, isVisible, isEnabled, minimum, maximum, changeStep, displayValueFunc);
        }

        public ISettingItem CreateBetaHint(Func<bool> isVisible, Func<bool> isEnabled)
        {
            return new BetaHintViewModel(isVisible, isEnabled);
        }
    }
}
