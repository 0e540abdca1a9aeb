/*
 * Base for settings edited through the select-shortcut dialog. It keeps the dialog shower and
 * offers two protected methods that pass a title, description, initial value and result callback
 * to the shower's two Show variants.
 */
using System;

namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.SettingsItem
{
    public class SettingWithDialogViewModelBase : SettingItemDetailedBase
    {
        private readonly ISelectShortcutDialogShower _selectShortcutDialogShower;

        public SettingWithDialogViewModelBase(ISelectShortcutDialogShower selectShortcutDialogShower, Func<bool> isVisible,
            Func<bool> isEnabled) : base(isVisible, isEnabled)
        {
            _selectShortcutDialogShower = selectShortcutDialogShower;
        }

        protected void ShowChangeShortcutDialog(string title, string description, string initialValue, Action<string> setValue)
        {
            _selectShortcutDialogShower.Show(title, description, initialValue, setValue);
        }

        protected void ShowChangeShortcutDialogIgnoringEngineKeys(string title, string description, string initialValue, Action<string> setValue)
        {
            // KeyboardShortcutSettingViewModel opens its dialog through this variant.
            _selectShortcutDialogShower.ShowIgnoringEngineKeys(title, description, initialValue, setValue);
        }
    }
}
