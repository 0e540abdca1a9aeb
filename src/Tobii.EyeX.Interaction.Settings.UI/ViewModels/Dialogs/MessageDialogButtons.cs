/*
 * The two button sets a message dialog can offer: Ok alone, or Ok with Cancel.
 */
namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.Dialogs
{
    public enum MessageDialogButtons
    {
        Ok,
        OkCancel,
    }
}
