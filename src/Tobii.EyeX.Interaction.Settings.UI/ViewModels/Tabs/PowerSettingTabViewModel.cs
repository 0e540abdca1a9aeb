/*
 * Builds and maintains the Power tab of the settings UI. OnInitialize creates eight setting items
 * through the factory: six top-level entries in SettingsItems, plus a dimming timeout nested under
 * the dim-screen toggle and a zone checkbox nested under the keyboard-light toggle. It then
 * subscribes to constraint and user-settings change events. Each item reads and writes one
 * user-settings value through closures, records a statistic on every change, and takes its
 * visibility and enabled state from the availability controller; every item is enabled only while
 * presence is enabled. Either event recomputes the status text in ConstraintInformation and
 * refreshes the items, and constraint changes also notify the device and screen status properties,
 * which are computed on each read.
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
using Tobii.EyeX.Interaction.Settings.Configuration.Moonshot;
using Tobii.EyeX.Interaction.Settings.Configuration.Presence;
using Tobii.EyeX.Interaction.Settings.Framework;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels.SettingsItem;
using Tobii.EyeX.Interaction.UI.Common.Localization;

namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.Tabs
{
    /// <summary>
    /// Presence-related power tab; the class carries a branding-configuration constraint tied to
    /// PresenceSettings, with Fatal given as the level for the false case.
    /// </summary>
    [BrandingConfigConstraint(typeof(PresenceSettings), FalseValue = ConstraintLevel.Fatal)]
    public class PowerSettingTabViewModel : SettingTabViewModelBase, IOsVersionConstrainedViewModel
    {
        /// <summary>
        /// Bound to Presence.TurnOnDisplay; the 'as' cast yields null before OnInitialize has
        /// created the item, or if the item does not derive from SettingItemDetailedBase.
        /// </summary>
        public SettingItemDetailedBase TurnOffScreenToggleSetting
        {
            get { return _turnOffScreen as SettingItemDetailedBase; }
        }

        /// <summary>
        /// Parent toggle for dimming; its timeout child is reached through its Children, not
        /// through a property of its own.
        /// </summary>
        public SettingItemDetailedBase DimScreenToggleSetting
        {
            get { return _dimScreen as SettingItemDetailedBase; }
        }

        /// <summary>
        /// Parent toggle for keyboard lighting; the zone checkbox is its only child.
        /// </summary>
        public SettingItemDetailedBase KeyboardLightSetting
        {
            get { return _keyboardLightKeyboard as SettingItemDetailedBase; }
        }

        /// <summary>
        /// Returns the logo-light toggle, bound to Moonshot.Logo.Enabled.
        /// </summary>
        public SettingItemDetailedBase TurnOffLightsSetting
        {
            get { return _keyboardLightLogo as SettingItemDetailedBase; }
        }

        /// <summary>
        /// Null until OnInitialize has built the items, like the other item properties.
        /// </summary>
        public SettingItemDetailedBase StayAwake
        {
            get { return _stayAwake as SettingItemDetailedBase; }
        }

        /// <summary>
        /// Only stores dependencies and sets the tab's heading and position; no items are built
        /// here, so the item properties stay null until OnInitialize runs.
        /// </summary>
        public PowerSettingTabViewModel(IUserSettings userSettings,
            ISettingItemFactory settingItemFactory,
            IAvailabilityController availabilityController, ICanUseKeyboardLight canUseKeyboardLight,
            IStatisticRecorder statisticRecorder)
        {
            _userSettings = userSettings;
            _settingItemFactory = settingItemFactory;
            _availabilityController = availabilityController;
            _canUseKeyboardLight = canUseKeyboardLight;
            _statisticRecorder = statisticRecorder;
            DisplayName = LanguageResources.Power_PrimaryHeading_Title;
            TabOrderPosition = 0;
            // Must follow the field assignments because it reads both the availability controller
            // and the user settings; it gives the status text a value before any change event is
            // subscribed.
            UpdatePowerPresenceConstraintInformation();
        }

        public bool IsOsSupported
        {
            get
            {
                // Looks only at WindowsVersionConstraint entries on PresenceSettings; any combined
                // level other than None counts as unsupported.
                return _availabilityController.ConstraintsFor<PresenceSettings>().OfType<WindowsVersionConstraint>().GetConstraintLevel()
                    == ConstraintLevel.None;
            }
        }

        public bool IsDeviceTracking
        {
            get
            {
                // True only when the tracking-status justifications contain neither DevicePaused
                // nor DeviceDisconnected. With the next two properties exactly one is true: paused
                // wins, so a device reported both paused and disconnected shows only as paused.
                return
                    !_availabilityController.ConstraintsFor<PresenceSettings>().OfType<TrackingDeviceStatusConstraint>().GetJustifications()
                        .Contains(TrackingDeviceStatusConstraint.JustificationEnum.DevicePaused) &&
                    !_availabilityController.ConstraintsFor<PresenceSettings>().OfType<TrackingDeviceStatusConstraint>().GetJustifications()
                        .Contains(TrackingDeviceStatusConstraint.JustificationEnum.DeviceDisconnected);
            }
        }

        public bool IsDevicePaused
        {
            get
            {
                return
                    _availabilityController.ConstraintsFor<PresenceSettings>()
                        .OfType<TrackingDeviceStatusConstraint>()
                        .GetJustifications()
                        .Contains(
                            TrackingDeviceStatusConstraint.JustificationEnum.DevicePaused);
            }
        }

        public bool IsDeviceDisconnected
        {
            get
            {
                // The paused check keeps this from ever being true at the same time as
                // IsDevicePaused.
                return
                    _availabilityController.ConstraintsFor<PresenceSettings>()
                        .OfType<TrackingDeviceStatusConstraint>()
                        .GetJustifications()
                        .Contains(
                            TrackingDeviceStatusConstraint.JustificationEnum.DeviceDisconnected) &&
                    !_availabilityController.ConstraintsFor<PresenceSettings>()
                        .OfType<TrackingDeviceStatusConstraint>()
                        .GetJustifications()
                        .Contains(
                            TrackingDeviceStatusConstraint.JustificationEnum.DevicePaused);
            }
        }

        public bool IsPresenceFeaturesSupportedByMonitors
        {
            get
            {
                // Any DisplayConfigConstraint level other than None on PresenceSettings counts as
                // an unsupported monitor setup; UpdatePowerPresenceConstraintInformation checks
                // this first.
                return
                    _availabilityController.ConstraintsFor<PresenceSettings>()
                        .OfType<DisplayConfigConstraint>()
                        .GetConstraintLevel() == ConstraintLevel.None;
            }
        }

        public bool IsScreenUndimmable
        {
            get
            {
                // Reads the DimScreenSettings constraints, not PresenceSettings: true unless a
                // DisplayConfigConstraint gives ScreenManipulationNotPossible as a justification.
                return
                    !_availabilityController.ConstraintsFor<DimScreenSettings>()
                        .OfType<DisplayConfigConstraint>()
                        .GetJustifications()
                        .Contains(DisplayConfig.ScreenManipulationNotPossible);
            }
        }

        public string ConstraintInformation
        {
            get { return _constraintInformation; }
            // Raises a change notification on every assignment, even when the text is unchanged.
            set
            {
                _constraintInformation = value;
                NotifyOfPropertyChange(() => ConstraintInformation);
            }
        }

        protected override void OnInitialize()
        {
            // Items are created before subscribing, so neither handler can run before the item
            // fields exist.
            RegisterSettingsItems();
            _availabilityController.ConstraintChanged += AvailabilityControllerOnConstraintChanged;
            _userSettings.SettingsUpdated += UserSettingsOnSettingsUpdated;
        }

        protected override void OnViewReady(object view)
        {
        }

        /// <summary>
        /// The call order sets the order of the top-level entries in SettingsItems: dim, keyboard
        /// light, stay awake, display, logo, wake on gaze.
        /// </summary>
        protected override void RegisterSettingsItems()
        {
            AddDimScreenSettingsItems();
            AddKeyboardLightSettingsItems();
            AddStayAwakeSettingsItems();
            AddDisplayOffSettingsItems();
            AddTurnOffLightsSettingsItem();
            AddWakeOnGazeSettingsItem();
        }

        private void AddWakeOnGazeSettingsItem()
        {
            // Arguments are title, description, getter, setter, visibility and enabled state. It
            // is enabled only when the WakeOnGazeSettings level is exactly None and presence is
            // on.
            _wakeOnGaze = _settingItemFactory.CreateToggleSettingViewModel(
                LanguageResources.PowerWakeOnGaze_SecondaryHeading_Title,
                LanguageResources.PowerWakeOnGaze_Body_Description,
                () => _userSettings.Presence.WakeOnGaze.Enabled,
                value =>
                {
                    _userSettings.Presence.WakeOnGaze.Enabled = value;
                    _statisticRecorder.Record("settings.presence.wakeongaze.enabled", value);
                },
                _availabilityController.CreateIsVisibleFunc<WakeOnGazeSettings>(),
                () => _availabilityController.ConstraintLevelFor<WakeOnGazeSettings>() == ConstraintLevel.None &&
                      _userSettings.Presence.Enabled);

            SettingsItems.Add(_wakeOnGaze);
        }

        private void AddTurnOffLightsSettingsItem()
        {
            // Unlike the presence toggles, the enabled test checks only whether the LogoSettings
            // level, read through .Value, has the Functional flag, so a level carrying other flags
            // but not Functional leaves the toggle enabled.
            _keyboardLightLogo = _settingItemFactory.CreateToggleSettingViewModel(LanguageResources.PowerDimLogo_SecondaryHeading_Title,
                LanguageResources.PowerDimLogo_Body_Description,
                () => _userSettings.Moonshot.Logo.Enabled,
                value =>
                {
                    _userSettings.Moonshot.Logo.Enabled = value;
                    _statisticRecorder.Record("settings.keyboardlightcontrol.logo.enabled", value);
                },
                _availabilityController.CreateIsVisibleFunc<LogoSettings>(),
                () => !_availabilityController.ConstraintLevelFor<LogoSettings>().Value.HasFlag(ConstraintLevel.Functional) && _userSettings.Presence.Enabled);
            
            SettingsItems.Add(_keyboardLightLogo);
        }

        private void AddKeyboardLightSettingsItems()
        {
            _keyboardLightKeyboard = _settingItemFactory.CreateToggleSettingViewModel(
                LanguageResources.PowerKeyboardLigth_SecondaryHeading_Title,
                LanguageResources.PowerKeyboardLight_Body_Description,
                () => _userSettings.Moonshot.Keyboard.Enabled,
                value =>
                {
                    _userSettings.Moonshot.Keyboard.Enabled = value;
                    // Refreshes the children right after the write, so the zone checkbox, whose
                    // visibility depends on Keyboard.Enabled, appears or hides at once.
                    Utilities.Extensions.RefreshChildren(_keyboardLightKeyboard);
                    _statisticRecorder.Record("settings.keyboardlightcontrol.keyboard.enabled", value);
                },
                _availabilityController.CreateIsVisibleFunc<KeyboardSettings>(),
                () => !_availabilityController.ConstraintLevelFor<KeyboardSettings>().Value.HasFlag(ConstraintLevel.Functional) && _userSettings.Presence.Enabled);

            SettingsItems.Add(_keyboardLightKeyboard);

            // Nested under the keyboard toggle rather than added to SettingsItems. Checked maps to
            // Strategy 0 and unchecked to 1; any stored value other than 0 reads back as
            // unchecked, e.g. 2 shows unchecked.
            _keyboardLightStrategy = _settingItemFactory.CreateCheckboxSettingViewModel(
                LanguageResources.PowerKeyBoard_MultipleChoice_KeyboardZone, () => _userSettings.Moonshot.Keyboard.Strategy == 0,
                value =>
                {
                    _userSettings.Moonshot.Keyboard.Strategy = value ? 0 : 1;

                    _statisticRecorder.Record("settings.keyboardlightcontrol.keyboard.strategy", value);
                },
                () =>
                    _availabilityController.CreateIsVisibleFunc<KeyboardSettings>().Invoke() &&
                    _userSettings.Moonshot.Keyboard.Enabled,
                () => !_availabilityController.ConstraintLevelFor<KeyboardSettings>().Value.HasFlag(ConstraintLevel.Functional) && _userSettings.Presence.Enabled);

            _keyboardLightKeyboard.Children.Add(_keyboardLightStrategy);
        }

        private void AddDimScreenSettingsItems()
        {
            _dimScreen = _settingItemFactory.CreateToggleSettingViewModel(
                LanguageResources.PowerDimScreen_SecondaryHeading_Title,
                LanguageResources.PowerDimScreen_Body_Description,
                () => _userSettings.Presence.DimScreen.Enabled,
                value =>
                {
                    _userSettings.Presence.DimScreen.Enabled = value;
                    // Refreshes the timeout child, whose visibility follows DimScreen.Enabled.
                    Utilities.Extensions.RefreshChildren(_dimScreen);
                    _statisticRecorder.Record("settings.presence.dimscreen.enabled", value);
                },
                _availabilityController.CreateIsVisibleFunc<DimScreenSettings>(),
                () => _availabilityController.ConstraintLevelFor<DimScreenSettings>() == ConstraintLevel.None &&
                      _userSettings.Presence.Enabled);

            SettingsItems.Add(_dimScreen);

            // Timeout in seconds, given a 5 to 60 range with step 5, which is twelve values (5,
            // 10, ..., 60). It is visible only while dimming is on and follows the parent's
            // enabled rule.
            _dimScreenTimeout = _settingItemFactory.CreateIntegerSettingViewModel(
                LanguageResources.PowerDimScreen_Body_TimeBeforeDimming, () => _userSettings.Presence.DimScreen.DimScreenTimeoutS,
                value =>
                {
                    _userSettings.Presence.DimScreen.DimScreenTimeoutS = value;
                    _statisticRecorder.Record("settings.presence.dimscreen.delayms", value);
                },
                () => _userSettings.Presence.DimScreen.Enabled,
                () => _availabilityController.ConstraintLevelFor<DimScreenSettings>() == ConstraintLevel.None &&
                      _userSettings.Presence.Enabled,
                minimum: 5, maximum: 60, changeStep: 5, unitsOfMeasurePostfix: LanguageResources.General_Status_AbbreviationSeconds);

            _dimScreen.Children.Add(_dimScreenTimeout);
        }

        private void AddDisplayOffSettingsItems()
        {
            // Gated by TurnOnDisplaySettings at level None plus presence; exposed as
            // TurnOffScreenToggleSetting.
            _turnOffScreen = _settingItemFactory.CreateToggleSettingViewModel(LanguageResources.PowerDisplayOff_SecondaryHeading_Title,
                LanguageResources.PowerDisplayOff_Body_Description,
                () => _userSettings.Presence.TurnOnDisplay.Enabled,
                value =>
                {
                    _userSettings.Presence.TurnOnDisplay.Enabled = value;
                    _statisticRecorder.Record("settings.presence.displayoff.enabled", value);
                },
                _availabilityController.CreateIsVisibleFunc<TurnOnDisplaySettings>(),
                () => _availabilityController.ConstraintLevelFor<TurnOnDisplaySettings>() == ConstraintLevel.None &&
                      _userSettings.Presence.Enabled);

            SettingsItems.Add(_turnOffScreen);
        }

        private void AddStayAwakeSettingsItems()
        {
            // Gated by StayAwakeSettings at level None plus presence; the statistic uses the
            // keepawake key.
            _stayAwake = _settingItemFactory.CreateToggleSettingViewModel(
                LanguageResources.PowerStayAwake_SecondaryHeading_Title,
                LanguageResources.PowerStayAwake_Body_Description,
                () => _userSettings.Presence.StayAwake.Enabled,
                value =>
                {
                    _userSettings.Presence.StayAwake.Enabled = value;
                    _statisticRecorder.Record("settings.presence.keepawake.enabled", value);
                },
                _availabilityController.CreateIsVisibleFunc<StayAwakeSettings>(),
                () => _availabilityController.ConstraintLevelFor<StayAwakeSettings>() == ConstraintLevel.None &&
                      _userSettings.Presence.Enabled);

            SettingsItems.Add(_stayAwake);
        }

        /// <summary>
        /// Public handler for SettingsUpdated; the status text is recomputed before RefreshItems
        /// runs.
        /// </summary>
        public void UserSettingsOnSettingsUpdated(object sender, SettingsUpdatedEventArgs settingsUpdatedEventArgs)
        {
            UpdatePowerPresenceConstraintInformation();
            RefreshItems();
        }

        private void UpdatePowerPresenceConstraintInformation()
        {
            // Monitor support takes priority over the presence switch: with an unsupported display
            // setup the multi-monitor text is shown even when presence is on.
            if (!IsPresenceFeaturesSupportedByMonitors)
            {
                ConstraintInformation = LanguageResources.Power_Body_MoreThanOneMonitor;
                return;
            }

            // Otherwise the text only reflects whether presence is enabled.
            ConstraintInformation = _userSettings.Presence.Enabled
                ? LanguageResources.Power_Body_SettingsApplyToYourActiveWindowsPowerPlan
                : LanguageResources.Power_Body_WindowsPowerplanDisabledInfo;
        }

        protected void AvailabilityControllerOnConstraintChanged(object sender,
            ConstraintChangedEventArgs constraintChangedEventArgs)
        {
            // These status properties have no backing fields, so bindings learn of constraint
            // changes only through these explicit notifications.
            NotifyOfPropertyChange(() => IsDeviceTracking);
            NotifyOfPropertyChange(() => IsDevicePaused);
            NotifyOfPropertyChange(() => IsDeviceDisconnected);
            NotifyOfPropertyChange(() => IsScreenUndimmable);
            UpdatePowerPresenceConstraintInformation();
            RefreshItems();
        }

        /// <summary>
        /// Injected services held for the lifetime of the tab.
        /// </summary>
        private readonly IUserSettings _userSettings;
        private readonly ISettingItemFactory _settingItemFactory;
        private readonly IAvailabilityController _availabilityController;
        private readonly ICanUseKeyboardLight _canUseKeyboardLight;
        private readonly IStatisticRecorder _statisticRecorder;
        /// <summary>
        /// Item fields are assigned in RegisterSettingsItems and stay null until it runs.
        /// </summary>
        private ISettingItemParentDetailed _dimScreen;
        private ISettingItemParentDetailed _turnOffScreen;
        private ISettingItemParentDetailed _keyboardLightKeyboard;
        private ISettingItemDetailed _dimScreenTimeout;
        private ISettingItemParentDetailed _stayAwake;
        /// <summary>
        /// The strategy checkbox lives only in the keyboard toggle's Children.
        /// </summary>
        private ISettingItem _keyboardLightStrategy;
        private ISettingItem _keyboardLightLogo;
        private ISettingItem _wakeOnGaze;
        /// <summary>
        /// Backing text for ConstraintInformation, set only by
        /// UpdatePowerPresenceConstraintInformation.
        /// </summary>
        private string _constraintInformation;
    }
}
