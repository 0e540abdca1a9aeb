/*
 * Opens a modal shortcut-picker dialog and hands the chosen shortcut's serialization string to the
 * caller's callback. Show first collects the shortcuts bound in five engine key-binding observers
 * and gives their display strings to the dialog as its unbindable shortcuts;
 * ShowIgnoringEngineKeys gives none. Gaze-aware events on the settings panel are switched off
 * while the dialog is open and switched back on even if showing it throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Tobii.Common.Input.BackparsingEngine;
using Tobii.Common.Input.BackparsingEngine.Acquisition;
using Tobii.EyeX.Interaction.Foundation.States;
using Tobii.EyeX.Interaction.Settings.UI.Bootstrapping;
using Tobii.EyeX.Model;

namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.Dialogs
{
    public class SelectShortcutDialogShower : ISelectShortcutDialogShower
    {
        private readonly IWindowManager _windowManager;
        private readonly IInputEngine _inputEngine;
        private readonly InputAcquisitionProfile _acquisitionProfile;
        private readonly IContext _context;
        private readonly SettingsPanelAgent _settingsPanelAgent;
        /// <summary>
        /// Kept in a fixed order: activation, pan, zoom, pan step, guest calibration; values are
        /// read again on every Show, so the list reflects current bindings.
        /// </summary>
        private readonly ExtendedEngineStateObserver<string>[] _engineKeyBindings;

        public SelectShortcutDialogShower(IWindowManager windowManager, IInputEngine inputEngine, InputAcquisitionProfile acquisitionProfile, IContext context, SettingsPanelAgent settingsPanelAgent,
            ActivationKeyBindingStateObserver activation, PanKeyBindingStateObserver pan, ZoomKeyBindingStateObserver zoom, PanStepKeyBindingStateObserver panStep, GuestCalibrationBindingStateObserver guestCalibration)
        {
            _windowManager = windowManager;
            _inputEngine = inputEngine;
            _acquisitionProfile = acquisitionProfile;
            _context = context;
            _settingsPanelAgent = settingsPanelAgent;
            _engineKeyBindings = new ExtendedEngineStateObserver<string>[] { activation, pan, zoom, panStep, guestCalibration };
        }

        public void Show(string title, string description, string initialValue, Action<string> setValue)
        {
            // Skips observers whose value is invalid, null or empty, then turns each raw value
            // into its presentation form, so the list holds display strings rather than
            // serialization strings.
            var engineShortcuts = _engineKeyBindings
                .Where(x => x.Value.IsValid && !string.IsNullOrEmpty(x.Value.Value))
                .Select(x => new ShortcutViewModel(x.Value.Value).PresentationString)
                .ToList();
            ShowDialog(title, initialValue, setValue, engineShortcuts);
        }

        public void ShowIgnoringEngineKeys(string title, string description, string initialValue, Action<string> setValue)
        {
            ShowDialog(title, initialValue, setValue, null);
        }

        private void ShowDialog(string title, string initialValue, Action<string> setValue, IEnumerable<string> unbindableShortcuts)
        {
            var dialog = new SelectShortcutViewModel(title, initialValue, _inputEngine, _acquisitionProfile, _context, unbindableShortcuts) { DisplayName = title };

            _settingsPanelAgent.DisableGazeAwareEvents();
            try
            {
                // ShowDialog returns a nullable bool; only an explicit true applies the value, so
                // cancelling or closing the window (false or null) leaves the setting unchanged.
                if (_windowManager.ShowDialog(dialog) == true)
                {
                    setValue(dialog.Shortcut.GetSerializationString());
                }
            }
            finally
            {
                // In finally so an exception from the dialog or from setValue still re-enables
                // gaze events.
                _settingsPanelAgent.EnableGazeAwareEvents();
            }
        }
    }
}
