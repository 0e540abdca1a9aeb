using System;
using Caliburn.Micro;

namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.SettingsItem
{
    /// <summary>
    /// Integer setting bound through getter and setter delegates, so the stored configuration value
    /// is the only state.
    /// </summary>
    public class IntegerSettingViewModel : SettingItemDetailedBase
    {
        private readonly Func<int> _getValue;
        private readonly Action<int> _setValue;
        private readonly Func<int, string> _displayValueFunc;
        private readonly string _unitsOfMeasurePostfix;

        /// <summary>
        /// Construct an integer setting view model
        /// </summary>
        /// <param name="title">Title displayed in the GUI</param>
        /// <param name="getValue">Get value from the setting in the configuration file</param>
        /// <param name="setValue">Set value in the configuration file</param>
        /// <param name="isVisible">Determines if the setting is visible</param>
        /// <param name="isEnabled">Determines if the setting is enabled</param>
        /// <param name="min">The minimum value</param>
        /// <param name="max">The maximum value</param>
        /// <param name="changeStep">The change step for the changeSettingsValueCommand</param>
        /// <param name="unitsOfMeasurePostfix">This value is present in the GUI. For example, present the value in percentage unit: n"%"</param>
        public IntegerSettingViewModel(string title, Func<int> getValue, Action<int> setValue, Func<bool> isVisible, Func<bool> isEnabled, int min, int max, int changeStep, string unitsOfMeasurePostfix) : base(isVisible, isEnabled)
        {
            Title = title;
            _getValue = getValue;
            _setValue = setValue;
            // Min, Max and ChangeStep are only exposed to the view. The Value setter passes any
            // integer through unchanged.
            Min = min;
            Max = max;
            ChangeStep = changeStep;
            _unitsOfMeasurePostfix = unitsOfMeasurePostfix;
            // Exactly one display mode is set by each constructor. Passing null here falls back to
            // showing the raw number.
            _displayValueFunc = null;
        }

        /// <summary>
        /// Construct an integer setting view model with possibility to use custom function to create the displayed value
        /// </summary>
        /// <param name="title">Title displayed in the GUI</param>
        /// <param name="getValue">Get value from the setting in the configuration file</param>
        /// <param name="setValue">Set value in the configuration file</param>
        /// <param name="isVisible">Determines if the setting is visible</param>
        /// <param name="isEnabled">Determines if the setting is enabled</param>
        /// <param name="min">The minimum value</param>
        /// <param name="max">The maximum value</param>
        /// <param name="changeStep">The change step for the changeSettingsValueCommand</param>
        /// <param name="displayValueFunc">Custom function that creates the displayed value to the user</param>
        public IntegerSettingViewModel(string title, Func<int> getValue, Action<int> setValue, Func<bool> isVisible, Func<bool> isEnabled, int min, int max, int changeStep, Func<int, string> displayValueFunc) : base(isVisible, isEnabled)
        {
            Title = title;
            _getValue = getValue;
            _setValue = setValue;
            Min = min;
            Max = max;
            ChangeStep = changeStep;
            _displayValueFunc = displayValueFunc;
            _unitsOfMeasurePostfix = null;
        }

        public int Min { get; private set; }
        public int Max { get; private set; }
        public int ChangeStep { get; private set; }

        public override object Value
        {
            get
            {
                return _getValue();
            }
            set
            {
                // Uses object Equals, so a boxed double 3.0 is not equal to int 3 and still
                // reaches the setter.
                if (Equals(value, _getValue()))
                {
                    return;
                }
                // Convert.ToInt32 rounds halves to even and maps null to 0, so 2.5 stores 2 and
                // 3.5 stores 4.
                _setValue(Convert.ToInt32(value));
                NotifyOfPropertyChange(() => Value);
                // DisplayedValue is derived from the stored value, so it is re-notified along with
                // Value.
                NotifyOfPropertyChange(() => DisplayedValue);
            }
        }

        public Object DisplayedValue
        {
            get
            {
                // The postfix is checked before the custom function. The int and string are joined
                // with no space, so 5 and "%" give "5%".
                if (_unitsOfMeasurePostfix != null)
                {
                    return _getValue() + _unitsOfMeasurePostfix;
                }
                if (_displayValueFunc != null)
                {
                    return _displayValueFunc(_getValue());
                }
                return _getValue();
            }
        }
    }
}
