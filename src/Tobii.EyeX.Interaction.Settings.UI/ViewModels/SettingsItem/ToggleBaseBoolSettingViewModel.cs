/*
 * A boolean toggle setting with a title and description that also holds a list of nested child
 * items, which are refreshed along with it.
 */
using System;
using System.Collections.Generic;
using Tobii.EyeX.Interaction.Settings.UI.Utilities;

namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.SettingsItem
{
    public class ToggleBaseBoolSettingViewModel : BooleanSettingViewModelBase, ISettingItemParentDetailed
    {
        public IList<ISettingItem> Children { get; } = new List<ISettingItem>();

        public ToggleBaseBoolSettingViewModel(string title, string description, Func<bool> getValue, Action<bool> setValue, Func<bool> isVisible, Func<bool> isEnabled)
            : base(title, description, getValue, setValue, isVisible, isEnabled)
        {
        }

        public override void Refresh()
        {
            // The base refresh renotifies this toggle's own properties first. RefreshChildren then
            // refreshes each child that derives from PropertyChangedBase, and children of any
            // other type are skipped.
            base.Refresh();
            this.RefreshChildren();
        }
    }
}
