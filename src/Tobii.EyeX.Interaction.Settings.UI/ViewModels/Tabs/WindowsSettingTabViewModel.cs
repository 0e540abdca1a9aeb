/*
 * A settings tab view model that builds toggle items for window switching, snap assist,
 * notification dismissal and JustType. Each toggle reads and writes one user setting and records a
 * statistic when it changes. The constructor subscribes to user-setting updates and to constraint
 * changes, and both handlers call RefreshItems. Constraint changes also raise change notifications
 * for three device-state properties. Those properties are recomputed on every read from the
 * TrackingDeviceStatusConstraint justifications for WindowsCoreSettings. Items are only created in
 * OnInitialize, so SettingsItems stays empty until the screen is initialized.
 */
using System;
using System.Linq;
using Caliburn.Micro;
using Tobii.EyeX.Interaction.Core.Constraints;
using Tobii.EyeX.Interaction.Core.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Core.Statistics;
using Tobii.EyeX.Interaction.Foundation.Device;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;
using Tobii.EyeX.Interaction.Settings.Configuration;
using Tobii.EyeX.Interaction.Settings.Configuration.WindowsCore;
using Tobii.EyeX.Interaction.Settings.Framework;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels.SettingsItem;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels.Tabs;
using Tobii.EyeX.Interaction.UI.Common.Localization;
using Tobii.EyeX.Interaction.Settings.UI.Utilities;

namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.Tabs
{
    /// <summary>
    /// This class-level constraint yields Available when its check against
    /// DeviceCapability.Tracking is true and Unavailable when it is false.
    /// </summary>
    [HighestEverConnectedTrackingDeviceCapabilityConstraint(
        TrueValue = ConstraintLevel.Available,
        FalseValue = ConstraintLevel.Unavailable,
        DeviceCapability = DeviceCapability.Tracking
        )]
    public sealed class WindowsSettingTabViewModel : SettingTabViewModelBase, IOsVersionConstrainedViewModel
    {
        private readonly IUserSettings _userSettings;
        private readonly ISettingItemFactory _settingItemFactory;
        private readonly IAvailabilityController _availabilityController;
        private readonly IStatisticRecorder _statisticRecorder;
        /// <summary>
        /// Both the AltTab and the WinTab items are assigned here, so after registration this field
        /// refers to the WinTab item. The AltTab item is then reachable only through SettingsItems.
        /// </summary>
        private ISettingItemDetailed _appSwitcher;
        private ISettingItemDetailed _snapAssist;

        public WindowsSettingTabViewModel(
            IUserSettings userSettings,
            ISettingItemFactory settingItemFactory,
            IAvailabilityController availabilityController,
            IStatisticRecorder statisticRecorder)
        {
            _userSettings = userSettings;
            _settingItemFactory = settingItemFactory;
            _availabilityController = availabilityController;
            _statisticRecorder = statisticRecorder;

            DisplayName = LanguageResources.Windows_PrimaryHeading_Title;
            TabOrderPosition = 60;

            // These events may fire before OnInitialize has filled SettingsItems, so the handlers
            // can run against an empty list.
            _userSettings.SettingsUpdated += UserSettingsOnSettingsUpdated;
            _availabilityController.ConstraintChanged += AvailabilityControllerOnConstraintChanged;
        }

        #region IOsVersionConstrainedViewModel members

        public bool IsOsSupported
        {
            get
            {
                // The WindowsVersionConstraint entries are combined into one level. Only Available
                // gives true; any other level gives false.
                return _availabilityController.ConstraintsFor<WindowsCoreSettings>()
                    .OfType<WindowsVersionConstraint>()
                    .GetConstraintLevel() == ConstraintLevel.Available;
            }
        }

        #endregion

        #region Constraints

        public bool IsDeviceTracking
        {
            get
            {
                // This is true only when the justifications contain neither Paused nor NoDevice.
                // An empty justification set gives true, and a set of {Paused} gives false. Each
                // read queries the controller twice.
                return
                    !_availabilityController.ConstraintsFor<WindowsCoreSettings>()
                        .OfType<TrackingDeviceStatusConstraint>()
                        .GetJustifications()
                        .Contains(TrackingDeviceStatusConstraint.JustificationEnum.Paused) &&
                    !_availabilityController.ConstraintsFor<WindowsCoreSettings>()
                        .OfType<TrackingDeviceStatusConstraint>()
                        .GetJustifications()
                        .Contains(TrackingDeviceStatusConstraint.JustificationEnum.NoDevice);
            }
        }

        public bool IsDevicePaused
        {
            get
            {
                // This checks only for Paused, so it is true even when NoDevice is also present.
                return _availabilityController.ConstraintsFor<WindowsCoreSettings>()
                        .OfType<TrackingDeviceStatusConstraint>()
                        .GetJustifications()
                        .Contains(TrackingDeviceStatusConstraint.JustificationEnum.Paused);
            }
        }

        public bool IsDeviceDisconnected
        {
            get
            {
                // When both NoDevice and Paused are present, Paused takes precedence:
                // IsDevicePaused is true and this is false. As a result, at most one of the three
                // device properties is true at a time.
                return _availabilityController.ConstraintsFor<WindowsCoreSettings>()
                        .OfType<TrackingDeviceStatusConstraint>()
                        .GetJustifications()
                        .Contains(TrackingDeviceStatusConstraint.JustificationEnum.NoDevice) &&
                        !_availabilityController.ConstraintsFor<WindowsCoreSettings>()
                        .OfType<TrackingDeviceStatusConstraint>()
                        .GetJustifications()
                        .Contains(TrackingDeviceStatusConstraint.JustificationEnum.Paused);
            }
        }

        #endregion

        protected override void OnInitialize()
        {
            // Caliburn runs OnInitialize once per screen, so items are not added again each time
            // the tab is reactivated.
            RegisterSettingsItems();
        }

        protected override void RegisterSettingsItems()
        {
            // Each toggle takes a getter, a setter, and visibility and enabled functions. The
            // controller builds the last two, keyed by the settings type the toggle controls.
            _appSwitcher = _settingItemFactory.CreateToggleSettingViewModel(
                LanguageResources.WindowsAltTab_SecondaryHeading_Title,
                LanguageResources.WindowsAltTab_Body_Description,
                () => { return _userSettings.WindowsCore.AppSwitcher.AltTab.Enabled; },
                value =>
                    {
                        _userSettings.WindowsCore.AppSwitcher.AltTab.Enabled = value;
                        // The statistic is recorded after the setting is written and carries the
                        // new value.
                        _statisticRecorder.Record("settings.windowscontrol.applicationswitcher.enabled", value);

                    },
                _availabilityController.CreateIsVisibleFunc<AltTabSettings>(),
                _availabilityController.CreateIsEnabledFunc<AltTabSettings>()
                );
            SettingsItems.Add(_appSwitcher);

            // This reuses the _appSwitcher field. The previous AltTab item has already been added
            // to SettingsItems, so it is still kept there.
            _appSwitcher = _settingItemFactory.CreateToggleSettingViewModel(
                LanguageResources.WindowsWinTab_SecondaryHeading_Title,
                LanguageResources.WindowsWinTab_Body_Description,
                () => { return _userSettings.WindowsCore.AppSwitcher.WinTab.Enabled; },
                value =>
                    {
                        _userSettings.WindowsCore.AppSwitcher.WinTab.Enabled = value;
                        _statisticRecorder.Record("settings.windowscontrol.wintab.enabled", value);
                    },
                _availabilityController.CreateIsVisibleFunc<WinTabSettings>(),
                _availabilityController.CreateIsEnabledFunc<WinTabSettings>()
                );
            SettingsItems.Add(_appSwitcher);

            _snapAssist = _settingItemFactory.CreateToggleSettingViewModel(
                LanguageResources.WindowsSnapAssist_SecondaryHeading_Title,
                LanguageResources.WindowsSnapAssist_Body_Description,
                () => { return _userSettings.WindowsCore.SnapAssist.Enabled; },
                value =>
                    {
                        _userSettings.WindowsCore.SnapAssist.Enabled = value;
                        _statisticRecorder.Record("settings.windowscontrol.snapassist.enabled", value);
                    },
                _availabilityController.CreateIsVisibleFunc<SnapAssistSettings>(),
                _availabilityController.CreateIsEnabledFunc<SnapAssistSettings>()
                );
            SettingsItems.Add(_snapAssist);

            // The JustType and notification-dismiss items are not added yet. They must exist
            // before the beta hint so that its visibility function can refer to them.
            var justTypeSettingsItem = _settingItemFactory.CreateToggleSettingViewModel(
                LanguageResources.WindowsJustType_SecondaryHeading_Title,
                LanguageResources.WindowsJustType_Body_Description,
                () => _userSettings.JustType.Enabled,
                value =>
                {
                    _userSettings.JustType.Enabled = value;
                    _statisticRecorder.Record("settings.windowscontrol.justtype.enabled", value);
                },
                _availabilityController.CreateIsVisibleFunc<Configuration.JustType.JustTypeSettings>(),
                _availabilityController.CreateIsEnabledFunc<Configuration.JustType.JustTypeSettings>()
                );
            // IsBeta is set right after creation, before the item is passed to the beta hint's
            // visibility function.
            justTypeSettingsItem.IsBeta = _availabilityController.IsBeta<Configuration.JustType.JustTypeSettings>();

            var notificationDismissSettingsItem = _settingItemFactory.CreateToggleSettingViewModel(
                LanguageResources.WindowsNotificationDismiss_SecondaryHeading_Title,
                LanguageResources.WindowsNotificationDismiss_Body_Description,
                () => _userSettings.WindowsCore.ActionCenter.NotificationDismiss.Enabled,
                value =>
                {
                    _userSettings.WindowsCore.ActionCenter.NotificationDismiss.Enabled = value;
                    _statisticRecorder.Record("settings.windowscontrol.notificationdismiss.enabled", value);
                },
                _availabilityController.CreateIsVisibleFunc<Configuration.WindowsCore.ActionCenter.NotificationDismissSettings>(),
                _availabilityController.CreateIsEnabledFunc<Configuration.WindowsCore.ActionCenter.NotificationDismissSettings>()
                );
            notificationDismissSettingsItem.IsBeta = _availabilityController.IsBeta<Configuration.WindowsCore.ActionCenter.NotificationDismissSettings>();

            // The hint's visibility is derived from the two beta-capable items, and its enabled
            // state follows the availability of BetaModeSettings.
            var betaHint = _settingItemFactory.CreateBetaHint(_userSettings.CreateIsVisibleFuncForBetaHint(justTypeSettingsItem, notificationDismissSettingsItem),
                _availabilityController.CreateIsEnabledFunc<BetaModeSettings>());
            // The insertion order places the hint directly above the notification-dismiss and
            // JustType items it refers to.
            SettingsItems.Add(betaHint);

            SettingsItems.Add(notificationDismissSettingsItem);

            SettingsItems.Add(justTypeSettingsItem);
        }

        /// <summary>
        /// This also runs for setting changes made through these toggles, because their setters
        /// write to _userSettings.
        /// </summary>
        private void UserSettingsOnSettingsUpdated(object sender, SettingsUpdatedEventArgs settingsUpdatedEventArgs)
        {
            // When some setting item enters or leaves a series of beta settings, a beta hint
            // might need to show or hide.
            RefreshItems();
        }

        private void AvailabilityControllerOnConstraintChanged(object sender, ConstraintChangedEventArgs e)
        {
            // The three properties are computed rather than stored, so bindings re-read them only
            // after these notifications.
            NotifyOfPropertyChange(() => IsDeviceTracking);
            NotifyOfPropertyChange(() => IsDevicePaused);
            NotifyOfPropertyChange(() => IsDeviceDisconnected);
            // RefreshItems runs after the property notifications, so every item re-evaluates its
            // visibility and enabled functions against the new constraints.
            RefreshItems();
        }
    }
}
