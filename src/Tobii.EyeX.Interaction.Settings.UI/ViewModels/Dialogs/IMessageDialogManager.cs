/*
 * Declares a dialog that shows a titled message with Ok or OkCancel buttons and optional captions.
 */
namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.Dialogs
{
    public interface IMessageDialogManager
    {
        bool? ShowMessage(string title, string message, MessageDialogButtons messageDialogButtons = MessageDialogButtons.Ok, string okText = null, string cancelText = null);
    }
}
