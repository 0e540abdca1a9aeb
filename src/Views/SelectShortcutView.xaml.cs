/*
 * Code-behind of the shortcut selection view; InitializeComponent loads its markup.
 */
namespace Tobii.EyeX.Interaction.Settings.UI.Views
{
    public partial class SelectShortcutView
    {
        public SelectShortcutView()
        {
            InitializeComponent();
        }
    }
}
