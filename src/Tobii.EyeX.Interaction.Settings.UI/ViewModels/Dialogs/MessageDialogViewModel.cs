/*
 * View model for a modal message dialog, built with its text, button layout and captions, which
 * become read-only except Title and Message. Choosing OK closes it with true; Cancel or closing
 * the window closes it with false. Three flags record whether each button is gaze-locked, and each
 * raises a change notification only when its value actually changes. Return and Space are not
 * handled as ordinary keys. They become EyeX action commands on the interaction context: Press on
 * key down, then Activate followed by Release on key up.
 */
using Caliburn.Micro;
using System.Windows.Input;
using Tobii.EyeX.Framework;
using Tobii.EyeX.Model;

namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.Dialogs
{
    public class MessageDialogViewModel : Screen
    {
        /// <summary>
        /// The interaction context that the key handlers use to create Press, Activate and Release
        /// action commands.
        /// </summary>
        private readonly IContext _context;
        private bool _isCloseButtonGazeLocked;
        private bool _isCancelOptionButtonGazeLocked;
        private bool _isOkOptionButtonGazeLocked;

        public MessageDialogViewModel(IContext context, string title, string message, MessageDialogButtons messageDialogButtons, string okText = null, string cancelText = null)
        {
            _context = context;
            MessageDialogButtons = messageDialogButtons;
            Title = title;
            Message = message;
            OkText = okText;
            CancelText = cancelText;
        }

        public string Title { get; set; }
        public string Message { get; set; }
        public MessageDialogButtons MessageDialogButtons { get; }
        public string OkText { get; }
        public string CancelText { get; }

        public bool IsCloseButtonGazeLocked
        {
            get { return _isCloseButtonGazeLocked; }
            set
            {
                // Equal values return early, so setting the same state again raises no
                // PropertyChanged.
                if (value.Equals(_isCloseButtonGazeLocked))
                {
                    return;
                }
                _isCloseButtonGazeLocked = value;
                NotifyOfPropertyChange(() => IsCloseButtonGazeLocked);
            }
        }

        public bool IsCancelOptionButtonGazeLocked
        {
            get { return _isCancelOptionButtonGazeLocked; }
            set
            {
                if (value.Equals(_isCancelOptionButtonGazeLocked))
                {
                    return;
                }
                _isCancelOptionButtonGazeLocked = value;
                NotifyOfPropertyChange(() => IsCancelOptionButtonGazeLocked);
            }
        }

        public bool IsOkOptionButtonGazeLocked
        {
            get { return _isOkOptionButtonGazeLocked; }
            set
            {
                if (value.Equals(_isOkOptionButtonGazeLocked))
                {
                    return;
                }
                _isOkOptionButtonGazeLocked = value;
                NotifyOfPropertyChange(() => IsOkOptionButtonGazeLocked);
            }
        }

        #region Methods

        public void SelectOkOption()
        {
            // TryClose(true) gives the dialog result true, which a caller showing this as a dialog
            // receives.
            TryClose(true);
        }

        public void SelectCancelOption()
        {
            TryClose(false);
        }

        public void CloseWindow()
        {
            // Closing the window gives the same false result as Cancel, so a caller cannot tell
            // the two apart.
            TryClose(false);
        }
        #endregion

        #region KeyEvents

        public void PreviewKeyDown(KeyEventArgs e)
        {
            // Auto-repeat events are skipped, so holding the key sends only one Press.
            if (e.IsRepeat)
            {
                return;
            }

            switch (e.Key)
            {
                case Key.Return:
                case Key.Space:
                    // The command runs without being awaited. Marking the event handled keeps
                    // Return and Space from also acting as normal keyboard input in the dialog.
                    _context.CreateActionCommand(ActionType.Press).ExecuteAsync();
                    e.Handled = true;
                    break;
            }
        }

        public void KeyUp(KeyEventArgs e)
        {
            if (e.IsRepeat)
            {
                return;
            }

            switch (e.Key)
            {
                case Key.Return:
                case Key.Space:
                    // Activate is issued before Release, completing the Press that PreviewKeyDown
                    // sent for the same key. Neither command is awaited.
                    _context.CreateActionCommand(ActionType.Activate).ExecuteAsync();
                    _context.CreateActionCommand(ActionType.Release).ExecuteAsync();
                    e.Handled = true;
                    break;
            }
        }

        #endregion
    }
}
