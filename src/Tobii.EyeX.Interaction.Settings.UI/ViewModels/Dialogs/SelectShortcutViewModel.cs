/*
 * Captures a new keyboard shortcut in a dialog by listening to the global input engine instead of
 * WPF key events. When the dialog window is activated, it subscribes to the engine's input history
 * and acquires Tab and Alt+Tab through the acquisition profile. Deactivation undoes both, so
 * capture runs only while the window is active. Each new input is moved onto the UI dispatcher and
 * goes through a series of filters. It is ignored while a button is gaze-locked and ignored on key
 * release. Reserved keys and caller-supplied unbindable keys or shortcuts are rejected, and a
 * left-Alt press with modifiers clears the shortcut. Any other press replaces Shortcut and
 * refreshes every binding. Accept closes with true and Cancel with false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Caliburn.Micro;
using Tobii.Common.Input;
using Tobii.Common.Input.BackparsingEngine;
using Tobii.Common.Input.BackparsingEngine.Acquisition;
using Tobii.Common.Input.BackparsingEngine.Analysis.InputTokens;
using Tobii.EyeX.Framework;
using Tobii.EyeX.Model;

namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.Dialogs
{
    using Key = System.Windows.Input.Key;
    using ModifierKeys = Tobii.Common.Input.ModifierKeys;

    public class SelectShortcutViewModel : Screen
    {
        #region Private members

        private readonly IInputEngine _inputEngine;
        private readonly InputAcquisitionProfile _acquisitionProfile;
        private readonly IContext _context;
        private readonly IEnumerable<VirtualKey> _unbindableKeys;
        private readonly IEnumerable<string> _unbindableShortcuts;
        private readonly Dispatcher _dispatcher;
        /// <summary>
        /// The two triggers are built once and kept, so the very same instances acquired in
        /// OnActivated are released in OnDeactivated.
        /// </summary>
        private readonly VirtualKeyTrigger _altTabTrigger;
        private readonly VirtualKeyTrigger _tabTrigger;
        private bool _isCancelButtonGazeLocked;
        private bool _isAssignNoKeyButtonGazeLocked;
        private bool _isAcceptKeyButtonGazeLocked;
        /// <summary>
        /// The window the view model attached to; it is null when the view is not a Window.
        /// </summary>
        private Window _attachedView;

        #endregion

        // Properties
        public string Name { get; private set; }
        /// <summary>
        /// The private setter raises no notification, so every assignment is followed by a full
        /// Refresh.
        /// </summary>
        public ShortcutViewModel Shortcut { get; private set; }

        #region Constructor

        /// <summary>
        /// Leaves every dependency null and never subscribes to ViewAttached, so an instance built
        /// this way never captures keys.
        /// </summary>
        protected SelectShortcutViewModel()
        {
        }

        public SelectShortcutViewModel(string name, string shortcut, IInputEngine inputEngine, InputAcquisitionProfile acquisitionProfile, IContext context, IEnumerable<string> unbindableShortcuts = null, IEnumerable<VirtualKey> unbindableKeys = null)
        {
            Name = name;
            Shortcut = new ShortcutViewModel(shortcut);

            _inputEngine = inputEngine;
            _acquisitionProfile = acquisitionProfile;
            _context = context;
            _unbindableKeys = unbindableKeys;
            _unbindableShortcuts = unbindableShortcuts;

            // Captures the dispatcher of the constructing thread. The view model must therefore be
            // created on the UI thread for OnInputHistoryUpdated to update bound state there.
            _dispatcher = Dispatcher.CurrentDispatcher;

            _altTabTrigger = new VirtualKeyTrigger(new CompositeVirtualKey(VirtualKey.VK_TAB), ButtonState.Press)
            {
                TriggerKeyModifiers = ModifierKeys.Alt
            };
            _tabTrigger = new VirtualKeyTrigger(new CompositeVirtualKey(VirtualKey.VK_TAB), ButtonState.Press);
            ViewAttached += OnViewAttached;
        }

        #endregion

        #region Methods

        public void Accept()
        {
            TryClose(true);
        }

        public void Cancel()
        {
            TryClose(false);
        }

        public void Clear()
        {
            // An empty string gives a shortcut with no scan code and no key, whose
            // PresentationString is the localized no-key text.
            Shortcut = new ShortcutViewModel(string.Empty);
            Refresh();
        }
        #endregion

        #region Button Properties
        public bool IsCancelButtonGazeLocked
        {
            get { return _isCancelButtonGazeLocked; }
            set
            {
                if (value.Equals(_isCancelButtonGazeLocked))
                {
                    return;
                }

                _isCancelButtonGazeLocked = value;
                NotifyOfPropertyChange(()=>IsCancelButtonGazeLocked);
            }
        }
        public bool IsAssignNoKeyButtonGazeLocked
        {
            get { return _isAssignNoKeyButtonGazeLocked; }
            set
            {
                if (value.Equals(_isAssignNoKeyButtonGazeLocked))
                {
                    return;
                }

                _isAssignNoKeyButtonGazeLocked = value;
                NotifyOfPropertyChange(() => IsAssignNoKeyButtonGazeLocked);
            }
        }
        public bool IsAcceptKeyButtonGazeLocked
        {
            get { return _isAcceptKeyButtonGazeLocked; }
            set
            {
                if (value.Equals(_isAcceptKeyButtonGazeLocked))
                {
                    return;
                }

                _isAcceptKeyButtonGazeLocked = value;
                NotifyOfPropertyChange(() => IsAcceptKeyButtonGazeLocked);
            }
        }
        #endregion


        #region KeyEvents

        public void KeyDown(KeyEventArgs e)
        {
            if (e.IsRepeat)
            {
                return;
            }

            // Return and Space become EyeX Press actions, as in the message dialog. Return is also
            // on the reserved list in IsValidKeyBinding, so it can never become the shortcut.
            switch (e.Key)
            {
                case Key.Return:
                case Key.Space:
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
                    // Activate then Release completes the Press sent on key down; auto-repeats are
                    // skipped in both handlers.
                    _context.CreateActionCommand(ActionType.Activate).ExecuteAsync();
                    _context.CreateActionCommand(ActionType.Release).ExecuteAsync();
                    e.Handled = true;
                    break;
            }
        }

        #endregion

        /// <summary>
        /// True while gaze is locked on any of the three dialog buttons; capture pauses while this
        /// holds.
        /// </summary>
        private bool IsGazeLocked
        {
            get
            {
                return IsAcceptKeyButtonGazeLocked ||
                       IsAssignNoKeyButtonGazeLocked ||
                       IsCancelButtonGazeLocked;
            }
        }

        private void OnViewAttached(object sender, ViewAttachedEventArgs e)
        {
            // Only a Window view gets the activation hooks; any other view type means input is
            // never captured.
            _attachedView = e.View as Window;

            if (_attachedView == null)
            {
                return;
            }

            _attachedView.Activated += OnActivated;
            _attachedView.Deactivated += OnDeactivated;
        }

        private void OnActivated(object sender, EventArgs e)
        {
            // The handler is added on each activation and removed on each deactivation, so it is
            // never registered twice while the window stays open.
            _inputEngine.InputHistoryUpdated += OnInputHistoryUpdated;
            _acquisitionProfile.AcquireKeyFrom(_tabTrigger);
            _acquisitionProfile.AcquireKeyFrom(_altTabTrigger);
        }

        private void OnDeactivated(object sender, EventArgs e)
        {
            _inputEngine.InputHistoryUpdated -= OnInputHistoryUpdated;
            _acquisitionProfile.UnacquireKeyFrom(_tabTrigger);
            _acquisitionProfile.UnacquireKeyFrom(_altTabTrigger);
        }

        private void OnInputHistoryUpdated(object sender, InputHistoryEventArgs e)
        {
            // Invoke blocks the engine's calling thread until the lambda has run on the dispatcher
            // captured in the constructor, where Shortcut and Refresh change bound view state.
            _dispatcher.Invoke(new Action(() =>
            {
                if (IsGazeLocked)
                {
                    // A key pressed while a button is gaze-locked is not taken as the shortcut.
                    // For example, Space, which KeyUp turns into Activate, is not recorded while
                    // the user's gaze rests on Accept.
                    return;
                }

                var token = e.History.NewestInputToken as ButtonInputToken;

                if (token == null)
                {
                    // Only button tokens are considered; if the newest token is of another kind,
                    // the event is ignored.
                    return;
                }

                // As tabs are acquired above keyboard still "see" the tabs and we need to check if the key is valid or not        
                if (token.State == ButtonState.Release)
                {
                    // Only press tokens go further. Otherwise the steps below would also turn a
                    // key's release into a shortcut.
                    return;
                }

                if (!IsValidKeyBinding(token))
                {
                    return;
                }

                // ALT KEY and ALT+TAB clears shortcut
                if ((token.Button == VirtualKey.VK_LMENU && token.Modifiers != ModifierKeys.None))
                {
                    // Clear refreshes the view itself. Returning here also skips the
                    // unbindable-shortcut check.
                    Clear();
                    return;
                }

                var shortcutCandidate = new ShortcutViewModel(token);
                // Candidates are compared by their display text, so unbindable entries must be
                // written in PresentationString form, such as CTRL+SHIFT+ followed by the key
                // name.
                if (_unbindableShortcuts != null && _unbindableShortcuts.Any(x => x == shortcutCandidate.PresentationString))
                {
                    return;
                }

                Shortcut = shortcutCandidate;

                // A full Refresh raises change notifications for all properties, so the view reads
                // the new Shortcut.
                base.Refresh();
            }));
        }

        private bool IsValidKeyBinding(ButtonInputToken token)
        {
            // A fixed set of keys can never be bound, whatever the caller passes: the left and
            // right mouse buttons, Return, the Shift keys, Pause, Escape, Print, Snapshot, both
            // Windows keys and NumLock.
            switch (token.Button)
            {
                case VirtualKey.VK_LBUTTON:
                case VirtualKey.VK_RBUTTON:
                case VirtualKey.VK_RETURN:
                case VirtualKey.VK_SHIFT:
                case VirtualKey.VK_PAUSE:
                case VirtualKey.VK_ESCAPE:
                case VirtualKey.VK_PRINT:
                case VirtualKey.VK_SNAPSHOT:
                case VirtualKey.VK_LWIN:
                case VirtualKey.VK_RWIN:
                case VirtualKey.VK_NUMLOCK:
                case VirtualKey.VK_LSHIFT:
                case VirtualKey.VK_RSHIFT:
                    return false;
            }

            if (_unbindableKeys != null)
            {
                // The key is accepted only if it is not in the caller's list. An empty list
                // accepts every key, and a null list leaves only the fixed set above.
                return _unbindableKeys.All(x => x != token.Button);
            }
            return true;
        }
    }
}
