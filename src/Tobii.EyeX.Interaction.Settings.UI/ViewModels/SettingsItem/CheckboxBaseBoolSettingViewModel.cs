/*
 * A boolean setting with a title but no description; it passes null as the description to the
 * shared boolean base.
 */
using System;

namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.SettingsItem
{
    public class CheckboxBaseBoolSettingViewModel : BooleanSettingViewModelBase
    {
        public CheckboxBaseBoolSettingViewModel(string title, Func<bool> getValue, Action<bool> setValue, Func<bool> isVisible,
            Func<bool> isEnabled) : base(title, null, getValue, setValue, isVisible, isEnabled)
        {
        }
    }
}
