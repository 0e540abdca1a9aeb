// Stand-in for Tobii.Common.Input's input engine, which hooks the system keyboard: this one turns the program's own WPF key
// presses into button tokens of its input history, and swallows the keys that the acquisition profile has acquired.
using System;
using System.Windows;
using System.Windows.Input;
using Tobii.Common.Input.BackparsingEngine.Acquisition;
using Tobii.Common.Input.BackparsingEngine.Analysis.InputTokens;

namespace Tobii.Common.Input.BackparsingEngine
{
    public class WpfInputEngine : IInputEngine
    {
        private readonly InputAcquisitionProfile _acquisitionProfile;
        private readonly InputHistory _history = new InputHistory();
        private EventHandler<InputHistoryEventArgs> _inputHistoryUpdated;
        private bool _started;

        public WpfInputEngine(InputAcquisitionProfile acquisitionProfile)
        {
            _acquisitionProfile = acquisitionProfile;
        }

        // The key presses are hooked when the first listener comes (a dialog window), so that the engine is created without WPF.
        public event EventHandler<InputHistoryEventArgs> InputHistoryUpdated
        {
            add
            {
                if (!_started)
                {
                    _started = true;
                    Start();
                }

                _inputHistoryUpdated += value;
            }
            remove
            {
                _inputHistoryUpdated -= value;
            }
        }

        private void Start()
        {
            EventManager.RegisterClassHandler(typeof(Window), Keyboard.PreviewKeyDownEvent, new KeyEventHandler((sender, e) => OnKey(e, ButtonState.Press)));
            EventManager.RegisterClassHandler(typeof(Window), Keyboard.PreviewKeyUpEvent, new KeyEventHandler((sender, e) => OnKey(e, ButtonState.Release)));
        }

        private void OnKey(KeyEventArgs e, ButtonState state)
        {
            var key = e.Key == Key.System ? e.SystemKey : e.Key;
            // WPF's modifier flags have the same values as ModifierKeys
            var token = new ButtonInputToken((VirtualKey)KeyInterop.VirtualKeyFromKey(key), state, (ModifierKeys)Keyboard.Modifiers);
            _history.NewestInputToken = token;
            _inputHistoryUpdated?.Invoke(this, new InputHistoryEventArgs(_history));
            e.Handled = _acquisitionProfile.IsAcquired(token);
        }
    }
}
