/*
 * Builds the security settings tab: a lock-windows toggle with a nested timeout setting, plus four
 * read-only flags that describe device and monitor state. Every flag is recomputed on each read
 * from the availability controller's constraints for SecuritySettings; nothing is cached.
 * Constraint changes and device status changes both raise change notifications for all four flags,
 * so bound views re-read them. Constraint changes and user settings updates also call
 * RefreshItems, so the setting items re-read their values and availability. The items themselves
 * are created once, when OnInitialize calls RegisterSettingsItems.
 */
using System.Linq;
using System.Text;
using Tobii.EyeX.Framework;
using Tobii.EyeX.Interaction.Core;
using Tobii.EyeX.Interaction.Core.Constraints;
using Tobii.EyeX.Interaction.Core.EngineStates;
using Tobii.EyeX.Interaction.Core.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Core.Statistics;
using Tobii.EyeX.Interaction.Foundation.Device;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;
using Tobii.EyeX.Interaction.Settings.Configuration;
using Tobii.EyeX.Interaction.Settings.Configuration.Presence;
using Tobii.EyeX.Interaction.Settings.Framework;
using Tobii.EyeX.Interaction.Settings.UI.Utilities;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels.SettingsItem;
using Tobii.EyeX.Interaction.UI.Common.Localization;
using WindowsVersionConstraint = Tobii.EyeX.Interaction.Core.Constraints.WindowsVersionConstraint;
namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.Tabs
{
    [BrandingConfigConstraint(typeof(SecuritySettings), FalseValue = ConstraintLevel.Hide)]
    public class SecuritySettingTabViewModel : SettingTabViewModelBase, IOsVersionConstrainedViewModel
    {
        private readonly IUserSettings _userSettings;
        private readonly IAvailabilityController _availabilityController;
        private readonly ISettingItemFactory _settingItemFactory;
        private readonly IStatisticRecorder _statisticRecorder;
        /// <summary>
        /// Kept as a field because the toggle's own setter calls RefreshChildren on it. That
        /// refresh makes the nested timeout item re-read its state as soon as the toggle flips.
        /// </summary>
        private ISettingItemParentDetailed _lockWindows;
        public SecuritySettingTabViewModel(IUserSettings userSettings, IAvailabilityController availabilityController, ISettingItemFactory settingItemFactory, IStatisticRecorder statisticRecorder, IEyeTrackingDeviceStatusObserver eyeTrackingDeviceStatusObserver)
        {
            _userSettings = userSettings;
            _availabilityController = availabilityController;
            _settingItemFactory = settingItemFactory;
            _statisticRecorder = statisticRecorder;
            DisplayName = LanguageResources.Security_PrimaryHeading_Title;
            // The tab conductor activates only tabs whose position is below 10. At 20, this tab is
            // added to the tab list but is not activated by that loop.
            TabOrderPosition = 20;
            _userSettings.SettingsUpdated += UserSettingsOnSettingsUpdated;
            _availabilityController.ConstraintChanged += AvailabilityControllerOnConstraintChanged;
            eyeTrackingDeviceStatusObserver.Changed += EyeTrackingDeviceStatusObserverChanged;
        }

        private void EyeTrackingDeviceStatusObserverChanged(object sender, EngineStateValue<EyeTrackingDeviceStatus> e)
        {
            // The four flags are derived on every read, so a device status change must re-announce
            // all of them. Otherwise bound views would keep showing stale values.
            NotifyOfPropertyChange(() => IsDeviceTracking);
            NotifyOfPropertyChange(() => IsDevicePaused);
            NotifyOfPropertyChange(() => IsDeviceDisconnected);
            NotifyOfPropertyChange(() => IsFeaturesSupportedByMonitors);
        }

        public bool IsOsSupported
        {
            get
            {
                // Only ConstraintLevel.Show counts as supported; every other level gives false.
                var osVersionConstraintLevel = _availabilityController.ConstraintsFor<SecuritySettings>().OfType<WindowsVersionConstraint>().GetConstraintLevel();
                if (osVersionConstraintLevel == ConstraintLevel.Show) return true;
                return false;
            }
        }

        public bool IsDeviceTracking
        {
            get
            {
                // This is true only when neither InvalidTrackingMode nor Pause is among the
                // justifications. Checked case by case with the two flags below, exactly one of
                // the three is true. Both justifications present gives paused; Pause alone gives
                // paused; InvalidTrackingMode alone gives disconnected; neither gives tracking.
                return !_availabilityController.ConstraintsFor<SecuritySettings>().OfType<TrackingDeviceStatusConstraint>().GetJustifications().Contains(TrackingDeviceStatusConstraint.JustificationEnum.InvalidTrackingMode) &&
                       !_availabilityController.ConstraintsFor<SecuritySettings>().OfType<TrackingDeviceStatusConstraint>().GetJustifications().Contains(TrackingDeviceStatusConstraint.JustificationEnum.Pause);
            }
        }

        public bool IsDevicePaused
        {
            get
            {
                return _availabilityController.ConstraintsFor<SecuritySettings>().OfType<TrackingDeviceStatusConstraint>().GetJustifications()
                   .Contains(TrackingDeviceStatusConstraint.JustificationEnum.Pause);
            }
        }

        public bool IsDeviceDisconnected
        {
            get
            {
                // When Pause is present, it takes precedence over InvalidTrackingMode. The device
                // is then reported as paused, not disconnected.
                return _availabilityController.ConstraintsFor<SecuritySettings>().OfType<TrackingDeviceStatusConstraint>().GetJustifications()
                    .Contains(TrackingDeviceStatusConstraint.JustificationEnum.InvalidTrackingMode) &&
                    !_availabilityController.ConstraintsFor<SecuritySettings>().OfType<TrackingDeviceStatusConstraint>().GetJustifications()
                    .Contains(TrackingDeviceStatusConstraint.JustificationEnum.Pause);
            }
        }

        public bool IsFeaturesSupportedByMonitors
        {
            get
            {
                // As with the OS check, any display constraint level other than Show reports the
                // features as unsupported.
                var displayConstraintLevel = _availabilityController.ConstraintsFor<SecuritySettings>().OfType<DisplayConfigConstraint>().GetConstraintLevel();

                if ((displayConstraintLevel == ConstraintLevel.Show))
                    return true;
                return false;
            }
        }

        protected override void OnInitialize()
        {
            RegisterSettingsItems();
        }

        protected override void RegisterSettingsItems()
        {
            // The setter does three things in order: it stores the new value, refreshes the child
            // items, and records a statistic. The refresh must run after the store, so the
            // children read the updated Enabled flag.
            _lockWindows = _settingItemFactory.CreateToggleSettingViewModel(
                LanguageResources.SecurityLockWindows_SecondaryHeading_Title,
                LanguageResources.SecurityLockWindows_Body_Description,
                () => _userSettings.Security.LockWindows.Enabled,
                value =>
                {
                    _userSettings.Security.LockWindows.Enabled = value;
                    _lockWindows.RefreshChildren();
                    _statisticRecorder.Record("settings.security.lockwindows.enabled", value);
                },
                _availabilityController.CreateIsVisibleFunc<LockWindowsSettings>(),
                _availabilityController.CreateIsEnabledFunc<LockWindowsSettings>());


            SettingsItems.Add(_lockWindows);

            // The fourth argument reads LockWindows.Enabled, which ties this item's state to the
            // parent toggle. Values run from 15 to 300 in steps of 15, so there are twenty
            // possible timeouts.
            var childItem = _settingItemFactory.CreateIntegerSettingViewModel(
                LanguageResources.SecurityLockWindows_Body_TimeBeforeLocking,
                () => _userSettings.Security.LockWindows.LockWindowsTimeoutS,
                value =>
                {
                    // The value is written straight into user settings; the range limits are
                    // passed to the factory here and are not checked again in this setter.
                    _userSettings.Security.LockWindows.LockWindowsTimeoutS = value;
                    _statisticRecorder.Record("settings.security.lockwindows.delays", value);
                },
                () => _userSettings.Security.LockWindows.Enabled,
                _availabilityController.CreateIsEnabledFunc<LockWindowsSettings>(),
                minimum: 15,
                maximum: 300,
                changeStep: 15,
                displayValueFunc: SecondsToString);

            _lockWindows.Children.Add(childItem);
        }

        private void UserSettingsOnSettingsUpdated(object sender, SettingsUpdatedEventArgs e)
        {
            // Refresh all settings.
            RefreshItems();
        }

        private void AvailabilityControllerOnConstraintChanged(object sender, ConstraintChangedEventArgs e)
        {
            NotifyOfPropertyChange(() => IsDeviceTracking);
            NotifyOfPropertyChange(() => IsDevicePaused);
            NotifyOfPropertyChange(() => IsDeviceDisconnected);
            NotifyOfPropertyChange(() => IsFeaturesSupportedByMonitors);

            // Refresh all items.
            RefreshItems();
        }

        /// <summary>
        /// This formats a number of seconds as localized minutes and seconds, leaving out any zero
        /// part. For example, 75 gives 75/60 = 1 minute and 75%60 = 15 seconds, joined by a space.
        /// 60 gives only the minutes part, and 45 only the seconds part. An input of 0 yields an
        /// empty string, but the slider's 15 to 300 range never produces it.
        /// </summary>
        private string SecondsToString(int totalSeconds)
        {
            var sb = new StringBuilder();

            var numMinutes = totalSeconds/60;

            if (numMinutes != 0)
            {
                sb.Append(numMinutes + LanguageResources.General_Status_AbbreviationMinutes);
            }

            var numSeconds = totalSeconds%60;

            if (numSeconds != 0)
            {
                // The space is added only when a minutes part already precedes the seconds, so the
                // output never starts with a space.
                if (numMinutes != 0)
                {
                    sb.Append(" ");
                }

                sb.Append(numSeconds + LanguageResources.General_Status_AbbreviationSeconds);
            }

            return sb.ToString();
        }
    }
}
