/*
 * A settings row for a keyboard shortcut stored as a serialized string through caller-supplied
 * delegates. It shows the shortcut's display text. ChangeShortcut opens the select-shortcut dialog
 * in its engine-keys-ignoring form, and the dialog's result is written back through Value. Refresh
 * also refreshes the nested child items.
 */
using System;
using System.Collections.Generic;
using Caliburn.Micro;
using Tobii.EyeX.Interaction.Settings.UI.Utilities;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels.Dialogs;

namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.SettingsItem
{
    public class KeyboardShortcutSettingViewModel : SettingWithDialogViewModelBase, ISettingItemParentDetailed
    {
        private readonly Func<string> _getValue;
        private readonly Action<string> _setValue;

        public IList<ISettingItem> Children { get; } = new List<ISettingItem>();

        public KeyboardShortcutSettingViewModel(string title, string description, Func<string> getValue, Action<string> setValue, Func<bool> isVisible,
            Func<bool> isEnabled, ISelectShortcutDialogShower selectShortcutDialogShower)
            : base(selectShortcutDialogShower, isVisible, isEnabled)
        {
            Title = title;
            Description = description;
            _getValue = getValue;
            _setValue = setValue;
        }

        public override object Value
        {
            // A new ShortcutViewModel is parsed from the stored string on every read, so the
            // display always follows the underlying setting.
            get { return new ShortcutViewModel(_getValue()).PresentationString; }
            set
            {
                // The new value is compared with the stored serialized string, not with the
                // display text the getter returns. An equal value skips both the write and the
                // notification.
                if (Equals(value, _getValue()))
                {
                    return;
                }
                _setValue(value.ToString());
                NotifyOfPropertyChange(() => Value);
            }
        }

        public void ChangeShortcut()
        {
            // The dialog's callback goes through the Value setter, so an unchanged choice is not
            // written and a changed one raises PropertyChanged.
            ShowChangeShortcutDialogIgnoringEngineKeys(Title, Description, _getValue(), val =>
            {
                Value = val;
            });
        }

        public override void Refresh()
        {
            base.Refresh();
            this.RefreshChildren();
        }
    }
}
