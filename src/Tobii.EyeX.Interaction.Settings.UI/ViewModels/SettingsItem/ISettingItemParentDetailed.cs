/*
 * Merges the two setting-item interfaces into one type without adding members.
 */
namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.SettingsItem
{
    public interface ISettingItemParentDetailed : ISettingItemParent, ISettingItemDetailed
    {
    }
}
