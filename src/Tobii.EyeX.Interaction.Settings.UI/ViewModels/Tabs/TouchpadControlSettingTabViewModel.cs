/*
 * Builds the touchpad settings tab. The constructor detects the touchpad kind once from the
 * availability controller's constraints, and OnInitialize then registers either two precision
 * touchpad toggles or a group of Synaptics toggles, each wired to the user settings. Status flags
 * for OS, driver and eye tracking are read live from the Synaptics TouchpadSettings constraints.
 * Settings updates and constraint changes both refresh the registered items, and constraint
 * changes also re-announce the tracking status flags. A small extension class supplies the
 * constraint-level and justification queries used throughout.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Tobii.EyeX.Common.Extensions;
using Tobii.EyeX.Interaction.Core.Constraints;
using Tobii.EyeX.Interaction.Core.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Core.Statistics;
using Tobii.EyeX.Interaction.Foundation.Device;
using Tobii.EyeX.Interaction.Foundation.States;
using Tobii.EyeX.Interaction.Modules.KeyboardLight;
using Tobii.EyeX.Interaction.Modules.TouchPad;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;
using Tobii.EyeX.Interaction.Settings.Configuration;
using Tobii.EyeX.Interaction.Settings.Configuration.PrecisionTouchpad;
using Tobii.EyeX.Interaction.Settings.Configuration.Touchpad;
using Tobii.EyeX.Interaction.Settings.Framework;
using Tobii.EyeX.Interaction.Settings.UI.Utilities;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels.SettingsItem;
using Tobii.EyeX.Interaction.UI.Common.Localization;

namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.Tabs
{
    /// <summary>
    /// Ties the tab's availability to the TouchPadDriver capability: Available when the capability
    /// holds, AlternativeServiceAvailable when it does not.
    /// </summary>
    [HighestEverConnectedTrackingDeviceCapabilityConstraint(
        DeviceCapability = AvailabilityControl.ConstraintAttributes.DeviceCapability.TouchPadDriver,
        TrueValue = ConstraintLevel.Available,
        FalseValue = ConstraintLevel.AlternativeServiceAvailable)]
    public sealed class TouchpadControlSettingTabViewModel : SettingTabViewModelBase, IOsVersionConstrainedViewModel
    {
        /// <summary>
        /// The Windows version constraints come from the Synaptics TouchpadSettings list, even when
        /// a precision touchpad was detected.
        /// </summary>
        public bool IsOsSupported => WindowsVersionConstraints.GetConstraintLevel() == ConstraintLevel.Available;

        /// <summary>
        /// A precision touchpad always counts as supported. Synaptics counts as supported unless a
        /// constraint is justified by an SDK version below the limit, and no detected touchpad
        /// counts as unsupported.
        /// </summary>
        public bool IsDriverSupported
        {
            get
            {
                switch (_touchpadType)
                {
                    case TouchpadType.Ptp:
                        return true;
                    case TouchpadType.Synaptics:
                        return !SynapticsDriverConstraints.HasJustification(SynapticsTouchpadConstraint.JustificationEnum.SDKVersionBelowSpecifiedLImit);
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Same pattern as IsDriverSupported, except that a Synaptics driver counts as present
        /// unless a constraint reports that no Synaptics touchpad was detected.
        /// </summary>
        public bool IsDriverExisting
        {
            get
            {
                switch (_touchpadType)
                {
                    case TouchpadType.Ptp:
                        return true;
                    case TouchpadType.Synaptics:
                        return !SynapticsDriverConstraints.HasJustification(SynapticsTouchpadConstraint.JustificationEnum.DeviceConfigurationSYNAPTICTouchpadButNoneDetected);
                    default:
                        return false;
                }
            }
        }


        /// <summary>
        /// Paused takes priority over disconnected, so exactly one of these three flags is true.
        /// For example, paused and disconnected together give IsDevicePaused only.
        /// </summary>
        public bool IsDeviceTracking => !EyetrackingStatusConstraints.HasJustification(TrackingDeviceStatusConstraint.JustificationEnum.EyetrackingPaused) && !EyetrackingStatusConstraints.HasJustification(TrackingDeviceStatusConstraint.JustificationEnum.EyetrackingDisconnected);
        public bool IsDevicePaused => EyetrackingStatusConstraints.HasJustification(TrackingDeviceStatusConstraint.JustificationEnum.EyetrackingPaused);
        public bool IsDeviceDisconnected => EyetrackingStatusConstraints.HasJustification(TrackingDeviceStatusConstraint.JustificationEnum.EyetrackingDisconnected) && !EyetrackingStatusConstraints.HasJustification(TrackingDeviceStatusConstraint.JustificationEnum.EyetrackingPaused);

        /// <summary>
        /// These properties query the controller on every read and cache nothing, so each read
        /// reflects the current constraints.
        /// </summary>
        private IEnumerable<IConstraint> PrecisionTouchpadSettingsConstraints => _availabilityController.ConstraintsFor<PrecisionTouchpadSettings>();
        private IEnumerable<IConstraint> SynapticsTouchpadSettingsConstraints => _availabilityController.ConstraintsFor<TouchpadSettings>();
        private IEnumerable<WindowsVersionConstraint> WindowsVersionConstraints => SynapticsTouchpadSettingsConstraints.OfType<WindowsVersionConstraint>();
        private IEnumerable<TrackingDeviceStatusConstraint> EyetrackingStatusConstraints => SynapticsTouchpadSettingsConstraints.OfType<TrackingDeviceStatusConstraint>();
        private IEnumerable<SynapticsTouchpadConstraint> SynapticsDriverConstraints => SynapticsTouchpadSettingsConstraints.OfType<SynapticsTouchpadConstraint>();

        private readonly IUserSettings _userSettings;
        private readonly ISettingItemFactory _settingItemFactory;
        private readonly IAvailabilityController _availabilityController;
        private readonly IStatisticRecorder _statisticRecorder;
        /// <summary>
        /// Set once in the constructor and never re-detected, so a later constraint change cannot
        /// switch the tab between precision and Synaptics items.
        /// </summary>
        private readonly TouchpadType _touchpadType;

        #region Setting

        /// <summary>
        /// Kept as a field so the touch-click setter can refresh this item's children after a
        /// change.
        /// </summary>
        private ISettingItemParentDetailed _touchClick;
        private ISettingItemDetailed _touchpadScrollSettingsItem;
        private ISettingItemDetailed _touchpadZoomSettingsItem;
        private ISettingItemDetailed _ptpWarpEnabledSettingItem;
        private ISettingItemDetailed _ptpScrollEnabledSettingItem;
        #endregion

        /// <summary>
        /// _availabilityController must be assigned before DetectTouchpad runs, because detection
        /// reads its constraints.
        /// </summary>
        public TouchpadControlSettingTabViewModel(IUserSettings userSettings, ISettingItemFactory settingItemFactory, IAvailabilityController availabilityController, IStatisticRecorder statisticRecorder)
        {
            _userSettings = userSettings;
            _settingItemFactory = settingItemFactory;
            _availabilityController = availabilityController;
            _statisticRecorder = statisticRecorder;
            DisplayName = LanguageResources.Touchpad_PrimaryHeading_Title;
            TabOrderPosition = 30;

            _userSettings.SettingsUpdated += UserSettingsOnSettingsUpdated;
            _availabilityController.ConstraintChanged += AvailabilityControllerOnConstraintChanged;

            _touchpadType = DetectTouchpad();
        }

        /// <summary>
        /// Items are created on initialization, after detection has fixed _touchpadType in the
        /// constructor.
        /// </summary>
        protected override void OnInitialize()
        {
            RegisterSettingsItems();
        }

        [SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1204:StaticElementsMustAppearBeforeInstanceElements", Justification = "Reviewed.")]
        private enum TouchpadType
        {
            None,
            Ptp,
            Synaptics
        }

        /// <summary>
        /// With no touchpad detected, nothing is registered and the tab has no items.
        /// </summary>
        protected override void RegisterSettingsItems()
        {
            switch (_touchpadType)
            {
                case TouchpadType.Ptp:
                    RegisterPtpSettings();
                    break;
                case TouchpadType.Synaptics:
                    RegisterSynapticsSettings();
                    break;
            }
        }

        /// <summary>
        /// Both precision toggles share the PrecisionTouchpadSettings visibility and enabled checks
        /// and record no statistics.
        /// </summary>
        private void RegisterPtpSettings()
        {
            _ptpWarpEnabledSettingItem = _settingItemFactory.CreateToggleSettingViewModel(LanguageResources.TouchpadTouchAtGaze_SecondaryHeading_Title,
                    LanguageResources.TouchpadTouchAtGaze_Body_DescriptionPtp,
                    () => _userSettings.PrecisionTouchpad.Warp.Enabled,
                    value => { _userSettings.PrecisionTouchpad.Warp.Enabled = value; },
                    _availabilityController.CreateIsVisibleFunc<PrecisionTouchpadSettings>(),
                    _availabilityController.CreateIsEnabledFunc<PrecisionTouchpadSettings>());
            SettingsItems.Add(_ptpWarpEnabledSettingItem);

            // The second precision toggle uses the scroll-and-zoom texts but drives only the
            // Scroll.Enabled setting.
            _ptpScrollEnabledSettingItem = _settingItemFactory.CreateToggleSettingViewModel(LanguageResources.TouchpadScrollAndZoomAtGaze_SecondaryHeading_Title,
                   LanguageResources.TouchpadScrollAndZoomAtGaze_Body_DescriptionPtp,
                 () => _userSettings.PrecisionTouchpad.Scroll.Enabled,
                 value => { _userSettings.PrecisionTouchpad.Scroll.Enabled = value; },
                 _availabilityController.CreateIsVisibleFunc<PrecisionTouchpadSettings>(),
                 _availabilityController.CreateIsEnabledFunc<PrecisionTouchpadSettings>());

            SettingsItems.Add(_ptpScrollEnabledSettingItem);
        }

        /// <summary>
        /// Registers three top-level toggles for touch click, scroll and zoom, each gated by its
        /// own settings type. Touch click also gets a child beta hint and a child checkbox.
        /// </summary>
        private void RegisterSynapticsSettings()
        {
            _touchClick = _settingItemFactory.CreateToggleSettingViewModel(LanguageResources.TouchpadTouchAtGaze_SecondaryHeading_Title,
                LanguageResources.TouchpadTouchAtGaze_Body_description,
                () => _userSettings.Touchpad.TouchClick.Enabled,
                value =>
                {
                    _userSettings.Touchpad.TouchClick.Enabled = value;
                    _touchClick.RefreshChildren();
                    _statisticRecorder.Record("settings.touchpadcontrol.touchclick.enabled", value);
                },
                _availabilityController.CreateIsVisibleFunc<TouchClickSettings>(),
                _availabilityController.CreateIsEnabledFunc<TouchClickSettings>());
            SettingsItems.Add(_touchClick);

            // The checkbox is the inverse of WarpInstantly: ticking it stores WarpInstantly false,
            // and a stored true shows as unticked.
            var warpInstantlySetting = _settingItemFactory.CreateCheckboxSettingViewModel(LanguageResources.TouchpadTouchAtGaze_MultipleChoice_ShouldPerformMouseClickOnRelease,
                () => !_userSettings.Touchpad.WarpInstantly.Value,
                value => { _userSettings.Touchpad.WarpInstantly.Value = !value; },
                _availabilityController.CreateIsVisibleFunc<TouchClickWarpInstantlySettings>(),
                _availabilityController.CreateIsEnabledFunc<TouchClickWarpInstantlySettings>());

            // The beta flag comes from the availability controller for this setting type.
            warpInstantlySetting.IsBeta = _availabilityController.IsBeta<TouchClickWarpInstantlySettings>();

            // The hint is visible according to the user settings and this checkbox item, and
            // enabled according to BetaModeSettings.
            var warpInstantlySettingBetaHint = _settingItemFactory.CreateBetaHint(
                 _userSettings.CreateIsVisibleFuncForBetaHint(warpInstantlySetting),
                 _availabilityController.CreateIsEnabledFunc<BetaModeSettings>());

            // The hint is added before the checkbox, so it appears above the checkbox in the
            // children list.
            _touchClick.Children.Add(warpInstantlySettingBetaHint);
            _touchClick.Children.Add(warpInstantlySetting);

            // Scroll changes are recorded as a statistic, like touch click; zoom changes below are
            // not.
            _touchpadScrollSettingsItem = _settingItemFactory.CreateToggleSettingViewModel(LanguageResources.TouchpadScrollAtGaze_SecondaryHeading_Title,
                LanguageResources.TouchpadScrollAtGaze_Body_Descriptin,
                () => _userSettings.Touchpad.GazeScroll.Enabled,
                value =>
                {
                    _userSettings.Touchpad.GazeScroll.Enabled = value;
                    _statisticRecorder.Record("settings.touchpadcontrol.scrollatgaze.enabled", value);
                },
                _availabilityController.CreateIsVisibleFunc<TouchpadGazeScrollSettings>(),
                _availabilityController.CreateIsEnabledFunc<TouchpadGazeScrollSettings>());
            SettingsItems.Add(_touchpadScrollSettingsItem);

            _touchpadZoomSettingsItem = _settingItemFactory.CreateToggleSettingViewModel(LanguageResources.TouchpadZoomAtGaze_SecondaryHeading_Title,
                LanguageResources.TouchpadZoomAtGaze_Body_Description,
                () => _userSettings.Touchpad.TouchpadPinch.Enabled,
                value => { _userSettings.Touchpad.TouchpadPinch.Enabled = value; },
                _availabilityController.CreateIsVisibleFunc<TouchpadPinchSettings>(),
                _availabilityController.CreateIsEnabledFunc<TouchpadPinchSettings>());
            SettingsItems.Add(_touchpadZoomSettingsItem);
        }

        /// <summary>
        /// Any settings update refreshes every registered item, whichever setting changed.
        /// </summary>
        private void UserSettingsOnSettingsUpdated(object sender, SettingsUpdatedEventArgs settingsUpdatedEventArgs)
        {
            RefreshItems();
        }

        /// <summary>
        /// Only the three tracking status flags are re-announced. IsOsSupported, IsDriverSupported
        /// and IsDriverExisting raise no notification here.
        /// </summary>
        private void AvailabilityControllerOnConstraintChanged(object sender, ConstraintChangedEventArgs e)
        {
            NotifyOfPropertyChange(() => IsDeviceTracking);
            NotifyOfPropertyChange(() => IsDevicePaused);
            NotifyOfPropertyChange(() => IsDeviceDisconnected);
            RefreshItems();
        }

        /// <summary>
        /// Checks in priority order: precision touchpad available, then Synaptics available, then
        /// Synaptics unless a constraint says no such touchpad was detected. A null level fails
        /// both equality checks. With no SynapticsTouchpadConstraint at all, the last check finds
        /// no justification and still returns Synaptics.
        /// </summary>
        private TouchpadType DetectTouchpad()
        {
            if (PrecisionTouchpadSettingsConstraints.GetSettingsConstraintLevel() == ConstraintLevel.Available)
            {
                return TouchpadType.Ptp;
            }

            if (SynapticsTouchpadSettingsConstraints.GetSettingsConstraintLevel() == ConstraintLevel.Available)
            {
                return TouchpadType.Synaptics;
            }

            bool isSynapticsDriverConstraintExisting = !SynapticsDriverConstraints.HasJustification(SynapticsTouchpadConstraint.JustificationEnum.DeviceConfigurationSYNAPTICTouchpadButNoneDetected);

            if (isSynapticsDriverConstraintExisting)
            {
                return TouchpadType.Synaptics;
            }

            return TouchpadType.None;
        }
    }

    public static class AvailabilityConstraintsExtensions
    {
        /// <summary>
        /// Runs the constraints through ExceptOfType for the tracking device status and capability
        /// constraint types before GetConstraintLevel combines them. The result is nullable, and
        /// callers comparing it with Available treat null as not available.
        /// </summary>
        public static ConstraintLevel? GetSettingsConstraintLevel(this IEnumerable<IConstraint> constraints)
        {
            return constraints
                    .ExceptOfType<IConstraint, TrackingDeviceStatusConstraint>()
                    .ExceptOfType<IConstraint, TrackingDeviceCapabilityConstraint>()
                    .GetConstraintLevel();
        }

        /// <summary>
        /// Gathers the single justification of each constraint and tests for the value; an empty
        /// sequence gives false.
        /// </summary>
        public static bool HasJustification<TJustification>(this IEnumerable<IJustifyingConstraint<TJustification>> sourceConstraints, TJustification value)
        {
            return sourceConstraints.Select(t => t.Justification).Distinct().Contains(value);
        }

        /// <summary>
        /// For constraints carrying several justifications, all of them are flattened into one
        /// sequence before the same test.
        /// </summary>
        public static bool HasJustification<TJustification>(this IEnumerable<IJustifyingEnumerableConstraint<TJustification>> sourceConstraints, TJustification value)
        {
            return sourceConstraints.SelectMany(t => t.Justifications).Distinct().Contains(value);
        }
    }
}
