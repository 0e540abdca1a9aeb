/*
 * Extends a setting item with a read-only title and settable description, value and beta flag.
 */
namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.SettingsItem
{
    public interface ISettingItemDetailed : ISettingItem
    {
        string Title { get; }

        string Description { get; set; }

        object Value { get; set; }
        
        bool IsBeta { get; set; }
    }
}
