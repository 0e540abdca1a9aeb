/*
 * Adds a title, a change-notifying description, a beta flag and an untyped value to the visibility
 * and enabled callbacks of SettingItemBase. Title can be set only by derived items, and derived
 * items may override Value.
 */
using System;

namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.SettingsItem
{
    public abstract class SettingItemDetailedBase : SettingItemBase, ISettingItemDetailed
    {
        private string _description;

        protected SettingItemDetailedBase(Func<bool> isVisible, Func<bool> isEnabled)
            : base(isVisible, isEnabled)
        {
        }

        public string Title { get; protected set; }

        public string Description
        {
            get { return _description; }
            // A PropertyChanged event is raised only when the text actually differs; the other
            // properties here raise no notifications.
            set
            {
                if (value == _description)
                {
                    return;
                }
                _description = value;
                NotifyOfPropertyChange(() => Description);
            }
        }

        public bool IsBeta { get; set; }
        public virtual object Value { get; set; }
    }
}
