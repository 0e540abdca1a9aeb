using System;
using Caliburn.Micro;

namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.SettingsItem
{
    /// <summary>
    ///     Base class for boolean settings.
    ///     This is the base of all boolean setting options.
    ///     For example, it's the base of both Checkbox and Toggle boolean settings.
    /// </summary>
    public class BooleanSettingViewModelBase : SettingItemDetailedBase
    {
        private readonly Func<bool> _getValue;
        private readonly Action<bool> _setValue;

        public BooleanSettingViewModelBase(string title, string description, Func<bool> getValue, Action<bool> setValue, Func<bool> isVisible,
            Func<bool> isEnabled)
            : base(isVisible, isEnabled)
        {
            _getValue = getValue;
            _setValue = setValue;
            Title = title;
            Description = description;
        }

        /// <summary>
        /// Every read calls the getter, so this class keeps no copy of the value.
        /// </summary>
        public override object Value
        {
            get { return _getValue(); }
            set
            {
                // Unchanged values neither call the setter nor notify. Any non-bool value fails at
                // the cast.
                if (value.Equals(_getValue()))
                {
                    return;
                }
                _setValue((bool)value);
                NotifyOfPropertyChange(()=>Value);
            }
        }
    }
}
