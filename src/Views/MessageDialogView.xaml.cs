/*
 * Code-behind of the message dialog view; InitializeComponent loads its markup.
 */
namespace Tobii.EyeX.Interaction.Settings.UI.Views
{
    public partial class MessageDialogView
    {
        public MessageDialogView()
        {
            InitializeComponent();
        }
    }
}
