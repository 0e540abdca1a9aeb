/*
 * Code-behind of the main settings view; InitializeComponent loads its markup.
 */
namespace Tobii.EyeX.Interaction.Settings.UI.Views
{
    public partial class SettingsPanelMainView
    {
        public SettingsPanelMainView()
        {
            InitializeComponent();
        }
    }
}
