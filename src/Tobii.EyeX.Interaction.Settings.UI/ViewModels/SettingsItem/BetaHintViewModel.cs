/*
 * A settings item with no members of its own; its visibility and enabled state come from the
 * callbacks handed to SettingItemBase.
 */
using System;

namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.SettingsItem
{
    public class BetaHintViewModel : SettingItemBase
    {
        public BetaHintViewModel(Func<bool> isVisible, Func<bool> isEnabled) : base(isVisible, isEnabled)
        {
        }
    }
}
