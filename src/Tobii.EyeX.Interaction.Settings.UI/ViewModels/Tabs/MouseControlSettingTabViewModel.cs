/*
 * Builds the mouse control settings tab, whose items read and write pointer user settings through
 * getter and setter lambdas, and which records a statistic on each write. The constructor stores
 * the services and subscribes to settings updates and constraint changes, while OnInitialize
 * builds and registers the items. Both event handlers call the base RefreshItems, which calls
 * Refresh on each top-level item that is a PropertyChangedBase. Three device-status properties are
 * recomputed on every read from the tracking device status constraint justifications on
 * PointersSettings.
 */
using System.Linq;
using Castle.Core.Internal;
using Tobii.EyeX.Interaction.Core.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Core.Statistics;
using Tobii.EyeX.Interaction.Foundation.Device;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;
using Tobii.EyeX.Interaction.Settings.Configuration;
using Tobii.EyeX.Interaction.Settings.Configuration.Pointers;
using Tobii.EyeX.Interaction.Settings.UI.Utilities;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels.SettingsItem;
using Tobii.EyeX.Interaction.UI.Common.Localization;

namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.Tabs
{
    /// <summary>
    /// The tab's availability depends on the PrecisionTouchPad capability of the highest-ever
    /// connected tracking device: a false check maps to Invisible and a true check maps to Enabled.
    /// </summary>
    [HighestEverConnectedTrackingDeviceCapabilityConstraint(DeviceCapability = DeviceCapability.PrecisionTouchPad, FalseValue = ConstraintLevel.Invisible, TrueValue = ConstraintLevel.Enabled)]

    public sealed class MouseControlSettingTabViewModel : SettingTabViewModelBase
    {
        private readonly IUserSettings _userSettings;
        private readonly ISettingItemFactory _settingItemFactory;
        private readonly IAvailabilityController _availabilityController;
        private readonly IStatisticRecorder _statisticRecorder;

        private ISettingItemParentDetailed _mouseWarpOnMove;
        private ISettingItemParentDetailed _mouseWarpOnClick;

        public MouseControlSettingTabViewModel(
            IUserSettings userSettings,
            ISettingItemFactory settingItemFactory,
            IAvailabilityController availabilityController,
            IStatisticRecorder statisticRecorder)
        {
            _userSettings = userSettings;
            _settingItemFactory = settingItemFactory;
            _availabilityController = availabilityController;
            _statisticRecorder = statisticRecorder;

            DisplayName = LanguageResources.Mouse_PrimaryHeading_title;
            TabOrderPosition = 50;

            // These subscriptions are made before OnInitialize, so an event that arrives before
            // registration refreshes an empty SettingsItems collection and does nothing.
            _userSettings.SettingsUpdated += UserSettingsOnSettingsUpdated;
            _availabilityController.ConstraintChanged += AvailabilityControllerOnConstraintChanged;
        }

        /// <summary>
        /// True only when the justifications contain neither Paused nor Disconnected, so an empty
        /// set counts as tracking. For any one set of justifications, exactly one of the three
        /// status properties is true.
        /// </summary>
        public bool IsDeviceTracking
        {
            get
            {
                var deviceStatus = _availabilityController.ConstraintsFor<PointersSettings>().OfType<TrackingDeviceStatusConstraint>().GetJustifications();

                return !deviceStatus.Contains(TrackingDeviceStatusConstraint.JustificationEnum.Paused)
                    && !deviceStatus.Contains(TrackingDeviceStatusConstraint.JustificationEnum.Disconnected);
            }
        }

        public bool IsDevicePaused
        {
            get
            {
                var deviceStatus = _availabilityController.ConstraintsFor<PointersSettings>().OfType<TrackingDeviceStatusConstraint>().GetJustifications();

                return deviceStatus.Contains(TrackingDeviceStatusConstraint.JustificationEnum.Paused);
            }
        }

        /// <summary>
        /// Paused takes precedence over Disconnected. With both justifications present,
        /// IsDevicePaused is true and this property is false.
        /// </summary>
        public bool IsDeviceDisconnected
        {
            get
            {
                var deviceStatus = _availabilityController.ConstraintsFor<PointersSettings>().OfType<TrackingDeviceStatusConstraint>().GetJustifications();

                return deviceStatus.Contains(TrackingDeviceStatusConstraint.JustificationEnum.Disconnected)
                    && !deviceStatus.Contains(TrackingDeviceStatusConstraint.JustificationEnum.Paused);
            }
        }

        /// <summary>
        /// Caliburn calls OnInitialize once, on the first activation, so the items are registered
        /// only once.
        /// </summary>
        protected override void OnInitialize()
        {
            RegisterSettingsItems();
        }

        protected override void RegisterSettingsItems()
        {
            // The inactive zone is stored in millimetres but edited in centimetres. The getter
            // converts the stored value with ToCentimeters, and the setter converts the edited
            // value back with ToMillimeters, so 3 cm is written as ToMillimeters of 3. The item
            // also depends on MotionWarp.Enabled.
            var constraintInCm =
                _settingItemFactory.CreateIntegerSettingViewModel(
                    LanguageResources.MouseWarpOnClick_Body_InactiveZone,
                    () => _userSettings.Pointers.MotionWarp.SizeOfWarpInactiveZoneInMm.ToCentimeters(),
                    (valueInCm) =>
                    {
                        _userSettings.Pointers.MotionWarp.SizeOfWarpInactiveZoneInMm = valueInCm.ToMillimeters();
                        // The statistic records the millimetre value, the same unit that is
                        // stored, rather than the centimetre value the user entered.
                        _statisticRecorder.Record("settings.mousecontrol.cursoracceleration.motionwarp.sizeofwarpinactivezoneinmm", valueInCm.ToMillimeters());
                    },
                    () => _userSettings.Pointers.MotionWarp.Enabled,
                    _availabilityController.CreateIsEnabledFunc<MotionWarpSettings>(),
                    1,
                    10,
                    1,
                    LanguageResources.General_Status_AbbreviationCentimeters);

            var constraintWarpRequireMatchingDirection = _settingItemFactory.CreateCheckboxSettingViewModel(
                LanguageResources.MousewarpOnMove_MultipleChoice_WarpToMatchingDirection,
                () => _userSettings.Pointers.MotionWarp.WarpRequireMatchingDirectionalMouseMove,
                value =>
                {
                    _userSettings.Pointers.MotionWarp.WarpRequireMatchingDirectionalMouseMove = value;
                    _statisticRecorder.Record("settings.mousecontrol.cursoracceleration.motionwarp.warprequirematchingdirectionalmousemove", value);
                },
                () => _userSettings.Pointers.MotionWarp.Enabled,
                _availabilityController.CreateIsEnabledFunc<MotionWarpSettings>());

            // This parent toggle owns the inactive-zone and matching-direction items. The lambda
            // refers to _mouseWarpOnMove, which is safe because the setter only runs after this
            // assignment completes.
            _mouseWarpOnMove = _settingItemFactory.CreateToggleSettingViewModel(
                LanguageResources.MouseWarpOnMove_SecondaryHeading_Title, 
                LanguageResources.MouseWarpOnMove_Body_Description,
                () => _userSettings.Pointers.MotionWarp.Enabled,
                value =>
                    {
                        _userSettings.Pointers.MotionWarp.Enabled = value;
                        // Children are refreshed right after Enabled is written, so the items that
                        // depend on MotionWarp.Enabled re-read the new value.
                        _mouseWarpOnMove.RefreshChildren();
                        _statisticRecorder.Record("settings.mouse.warp.enabled", value);
                    },
                _availabilityController.CreateIsVisibleFunc<MotionWarpSettings>(),
                _availabilityController.CreateIsEnabledFunc<MotionWarpSettings>());

            // Only the parent is added to SettingsItems. The children are reached through its
            // Children collection.
            _mouseWarpOnMove.Children.Add(constraintInCm);
            _mouseWarpOnMove.Children.Add(constraintWarpRequireMatchingDirection);

            SettingsItems.Add(_mouseWarpOnMove);

            _mouseWarpOnClick = _settingItemFactory.CreateKeyboardShortcutSettingViewModel(
                LanguageResources.MouseWarpOnClick_SecondaryHeading_Title,
                LanguageResources.MouseWarpOnClick_Body_Description,
                () => _userSettings.Pointers.ButtonWarp.Shortcut,
                (string shortcut) =>
                {
                    // A null or empty shortcut turns ButtonWarp off, and any other string turns it
                    // on. An empty string is still stored as the shortcut.
                    _userSettings.Pointers.ButtonWarp.Enabled = !shortcut.IsNullOrEmpty();
                    _userSettings.Pointers.ButtonWarp.Shortcut = shortcut;
                    _statisticRecorder.Record("settings.mousecontrol.cursoracceleration.buttonwarp.shortcut", shortcut);
                },
                () => true,
                _availabilityController.CreateIsEnabledFunc<ButtonWarpSettings>());

            SettingsItems.Add(_mouseWarpOnClick);

            // The release-click option is a child of the warp-on-click item. It is always visible
            // and is enabled by the same ButtonWarpSettings check as its parent.
            var constraintPerformMouseClickOnRelease = _settingItemFactory.CreateCheckboxSettingViewModel(
                LanguageResources.MouseWarpOnClick_MultipleChoice_PerformClickReleasingButton,
                () => _userSettings.Pointers.ButtonWarp.ShouldPerformMouseClickOnRelease,
                (value) =>
                {
                    _userSettings.Pointers.ButtonWarp.ShouldPerformMouseClickOnRelease = value;
                    _statisticRecorder.Record("settings.mousecontrol.cursoracceleration.buttonwarp.shouldperformmouseclickonrelease", value);
                },
                () => true,
                _availabilityController.CreateIsEnabledFunc<ButtonWarpSettings>());

            _mouseWarpOnClick.Children.Add(constraintPerformMouseClickOnRelease);

            var mouseClone = _settingItemFactory.CreateKeyboardShortcutSettingViewModel(
                LanguageResources.Mouseclone_SecondaryHeading_Title, 
                LanguageResources.MouseClone_Body_Description,
                () => _userSettings.Pointers.MouseClone.Shortcut,
                (string shortcut) =>
                {
                    // Mouse clone uses the same rule: an empty or null shortcut stores Enabled as
                    // false.
                    _userSettings.Pointers.MouseClone.Enabled = !shortcut.IsNullOrEmpty();
                    _userSettings.Pointers.MouseClone.Shortcut = shortcut;
                    _statisticRecorder.Record("settings.mousecontrol.cursoracceleration.mouseclone.shortcut", shortcut);
                },
                _availabilityController.CreateIsVisibleFunc<MouseCloneSettings>(),
                _availabilityController.CreateIsEnabledFunc<MouseCloneSettings>());

            // IsBeta is set once, at registration, and is not recomputed by the refresh handlers
            // shown here.
            mouseClone.IsBeta = _availabilityController.IsBeta<MouseCloneSettings>();
            
            // The hint's visibility is built from mouseClone, so the clone must exist and have
            // IsBeta set first. The hint is added ahead of the clone in SettingsItems.
            var betaHint = _settingItemFactory.CreateBetaHint(
                _userSettings.CreateIsVisibleFuncForBetaHint(mouseClone),
                _availabilityController.CreateIsEnabledFunc<BetaModeSettings>());
            
            SettingsItems.Add(betaHint);
            SettingsItems.Add(mouseClone);
        }

        private void AvailabilityControllerOnConstraintChanged(object sender, ConstraintChangedEventArgs e)
        {
            // The three status properties have no backing field, so a constraint change must raise
            // a change notification for each of them before the items are refreshed.
            NotifyOfPropertyChange(() => IsDeviceTracking);
            NotifyOfPropertyChange(() => IsDevicePaused);
            NotifyOfPropertyChange(() => IsDeviceDisconnected);
            RefreshItems();
        }

        #region Event handlers
        /// <summary>
        /// Any user settings update refreshes every top-level item, whichever setting changed.
        /// </summary>
        private void UserSettingsOnSettingsUpdated(object sender, Framework.SettingsUpdatedEventArgs settingsUpdatedEventArgs)
        {
            RefreshItems();
        }
        #endregion
    }
}
