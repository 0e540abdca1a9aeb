/*
 * Declares a shortcut picker that starts from an initial value and returns the chosen shortcut
 * through the setValue callback.
 */
using System;

namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels
{
    public interface ISelectShortcutDialogShower
    {
        void Show(string title, string description, string initialValue, Action<string> setValue);

        void ShowIgnoringEngineKeys(string title, string description, string initialValue, Action<string> setValue);
    }
}
