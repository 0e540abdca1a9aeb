/*
 * A Caliburn.Micro screen used as a settings tab, with a numeric tab order position.
 */
using Caliburn.Micro;

namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.Tabs
{
    public interface ISettingTabItem : IScreen
    {
        int TabOrderPosition { get; }
    }
}
