/*
 * Base of every setting item. Visibility and enablement call the given delegates on every read.
 * They raise no notifications of their own, so the view sees new results only after a refresh or
 * another change notification.
 */
using System;
using Caliburn.Micro;

namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.SettingsItem
{
    public abstract class SettingItemBase : PropertyChangedBase, ISettingItem
    {
        private readonly Func<bool> _isVisible;
        private readonly Func<bool> _isEnabled;

        protected SettingItemBase(Func<bool> isVisible, Func<bool> isEnabled)
        {
            _isVisible = isVisible;
            _isEnabled = isEnabled;
        }

        public bool IsVisible
        {
            get { return _isVisible(); }
        }


        public bool IsEnabled
        {
            get { return _isEnabled(); }
        }
    }
}
