/*
 * A setting item with nested children, as the factory's toggle and shortcut items are.
 */
using System.Collections.Generic;

namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.SettingsItem
{
    public interface ISettingItemParent : ISettingItem
    {
        IList<ISettingItem> Children { get; }
    }
}
