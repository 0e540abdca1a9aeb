/*
 * The enabled and visible state shared by every setting item, including parents and detailed
 * items.
 */
namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.SettingsItem
{
    public interface ISettingItem
    {
        #region HideUntilStateWhenMode routines

        bool IsEnabled { get; }

        bool IsVisible { get; }
        
        #endregion HideUntilStateWhenMode routines
    }
}
