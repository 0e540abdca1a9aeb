/*
 * Backs the About settings tab. It fills an observable list of component rows from the
 * eye-tracking context and from the Windows uninstall registry, exposes one combined usage-data
 * opt-in, and offers actions to check for updates, open beta feedback, start troubleshooting and
 * reset settings. The constructor stores the dependencies and builds the beta-mode toggle. The
 * rows are built only once the view is ready, and that step also hooks the settings and constraint
 * events that refresh the toggle. Copy commands from the event aggregator reach this tab only
 * between activation and deactivation; they put hardware, OS and the current rows on the clipboard
 * as text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Dynamic;
using System.Linq;
using System.Text;
using System.Windows;
using Microsoft.Win32;
using Tobii.Common.ClrExtensions;
using Tobii.Common.Logging;
using Tobii.EyeX.Interaction.Core;
using Tobii.EyeX.Interaction.Core.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Core.Statistics;
using Tobii.EyeX.Interaction.Foundation.Applications;
using Tobii.EyeX.Interaction.Foundation.States;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;
using Tobii.EyeX.Interaction.Settings.Configuration;
using Tobii.EyeX.Interaction.Settings.Configuration.PrecisionTouchpad;
using Tobii.EyeX.Interaction.Settings.Framework;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels.Dialogs;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels.SettingsItem;
using Tobii.EyeX.Interaction.UI.Common.Localization;
using Tobii.EyeX.Model;
using Caliburn.Micro;
using System.Management;


namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.Tabs
{
    /// <summary>
    /// Receives ApplicationCommandMessage through the Caliburn.Micro event aggregator, but only
    /// while subscribed in OnActivate.
    /// </summary>
    [PredefinedConstraint(ConstraintLevel = ConstraintLevel.Visible)]
    public class AboutSettingTabViewModel : SettingTabViewModelBase,
                                            IHandle<ApplicationCommandMessage>
    {
        private readonly IContext _context;
        /// <summary>
        /// Backing value for SendUsageStatisticsAndReports; it folds two user settings into one
        /// checkbox.
        /// </summary>
        private bool _sendUsageStatisticsAndReports;
        private readonly IUserSettings _userSettings;
        private readonly IMessageDialogManager _messageDialogManager;
        private readonly IAvailabilityController _availabilityController;
        private readonly IStatisticRecorder _statisticRecorder;
        private readonly ITroubleshootStarter _troubleshootStarter;
        private readonly ISettingItemFactory _settingItemFactory;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Backing value for CanCheckForUpdates. Caliburn.Micro treats the Can-prefixed property as
        /// the guard of the CheckForUpdates action.
        /// </summary>
        private bool _canCheckForUpdates;
        /// <summary>
        /// Cache filled by GetBundleVersion. It holds the full DisplayVersion, or an empty string
        /// after a failed lookup.
        /// </summary>
        private string _bundleVersion;

        public AboutSettingTabViewModel(IEventAggregator eventAggregator,
                                        IContext context,
                                        IUserSettings userSettings,
                                        IMessageDialogManager messageDialogManager,
                                        IAvailabilityController availabilityController,
                                        IStatisticRecorder statisticRecorder,
                                        ITroubleshootStarter troubleshootStarter,
                                        ISettingItemFactory settingItemFactory)
        {
            _context = context;
            _userSettings = userSettings;
            _messageDialogManager = messageDialogManager;
            _availabilityController = availabilityController;
            _statisticRecorder = statisticRecorder;
            _troubleshootStarter = troubleshootStarter;
            _settingItemFactory = settingItemFactory;
            // The opt-in shows as on only when both usage data and logging transmission are on. If
            // either is off, the checkbox starts unchecked.
            _sendUsageStatisticsAndReports = _userSettings.TransmitUsageData && _userSettings.TransmitLogging;

            DisplayName = LanguageResources.AboutSettings_PrimaryHeading_Title;
            TabOrderPosition = 80;

            InfoStates = new ObservableCollection<EyeTrackerAboutInfoViewModel>();

            CanCheckForUpdates = true;
            _eventAggregator = eventAggregator;

            // Built here rather than in OnViewReady so that BetaModeSetting is never null when
            // IsBetaModeAvailable is read.
            CreateBetaModeSetting();
        }

        public ISettingItemParentDetailed BetaModeSetting { get; private set; }

        /// <summary>
        /// Mirrors the toggle's own visibility. RefreshBetaModeState raises its change notification
        /// by hand, since nothing else does.
        /// </summary>
        public bool IsBetaModeAvailable {get => BetaModeSetting.IsVisible; }

        private IEnumerable<IConstraint> PrecisionTouchpadSettingsConstraints
            => _availabilityController.ConstraintsFor<PrecisionTouchpadSettings>();

        private bool DetectPtpTouchpad()
        {
            // Only the exact Visible level counts as a touchpad being present. Every other level
            // returns false and hides the touchpad driver row.
            var constraintLevel = PrecisionTouchpadSettingsConstraints.GetSettingsConstraintLevel();
            if (constraintLevel == ConstraintLevel.Visible)
            {
                return true;
            }

            return false;
        }

        protected override void OnViewReady(object view)
        {
            // Fills the info rows before the handlers below are hooked, so the first refresh
            // already sees a built list.
            RegisterSettingsItems();

            // Either a settings update or a constraint change re-evaluates the beta toggle's
            // value, visibility and enabled state.
            _userSettings.SettingsUpdated += UserSettingsOnSettingsUpdated;
            _availabilityController.ConstraintChanged += AvailabilityControllerOnConstraintChanged;
        }

        protected override void OnActivate()
        {
            // Subscribing on activation and unsubscribing on deactivation limits copy handling to
            // the time this tab is active.
            _eventAggregator.Subscribe(this);
        }

        protected override void OnDeactivate(bool close)
        {
            _eventAggregator.Unsubscribe(this);
        }

        public bool SendUsageStatisticsAndReports
        {
            get { return _sendUsageStatisticsAndReports; }
            set
            {
                // An unchanged value returns early, so neither setting is written and no
                // notification is raised.
                if (value.Equals(_sendUsageStatisticsAndReports)) return;
                _sendUsageStatisticsAndReports = value;
                // The single checkbox writes the same value to both settings, which keeps them in
                // step with the getter's AND rule.
                _userSettings.TransmitUsageData = _sendUsageStatisticsAndReports;
                _userSettings.TransmitLogging = _sendUsageStatisticsAndReports;
                NotifyOfPropertyChange(() => SendUsageStatisticsAndReports);
            }
        }

        public bool CanCheckForUpdates
        {
            get
            {
                return _canCheckForUpdates;
            }
            set
            {
                _canCheckForUpdates = value;
                NotifyOfPropertyChange("CanCheckForUpdates");
            }
        }

        public async void CheckForUpdates()
        {
            this.LogInfo("Starting Check for Updates");
            _statisticRecorder.Record("updates.softwareupdate.checkforupdate.clicked");
            // Disabling the guard while the signaller is awaited stops a second check from
            // starting. It is re-enabled after the result is logged.
            CanCheckForUpdates = false;
            var result = await Core.InterProcessUtils.CheckForUpdateSignaller.CheckForUpdates();
            this.LogInfo("Check for update ended with result " + result);
            CanCheckForUpdates = true;
        }

        public void ReportBetaExperiences()
        {
            this.LogInfo("Starting beta feedback");
            // A Win32Exception from Process.Start is swallowed quietly. Any other exception is
            // logged with the method name and target, and the tab carries on.
            try
            {
                _statisticRecorder.Record("settings.aboutcontrol.betafeatures.feedback.clicked", "https://feedback.example/beta");
                Process.Start("https://feedback.example/beta");
            }
            catch (Win32Exception)
            {
                // Ignore if we failed to open the default browser
            }
            catch (Exception ex)
            {
                this.LogError(String.Format("Method '{0}' caught an exception when starting {1}", "ReportBetaExperiences", "https://feedback.example/beta"), ex);
            }
        }

        public async void ReportTroubleshoot()
        {
            this.LogInfo("Starting troubleshoot");
            // The starter reports success as a bool. Only failure is logged; success needs no
            // further action here.
            var success = await _troubleshootStarter.Start();
            if (!success)
            {
                this.LogInfo("Failed to launch troubleshoot");
                return;
            }
        }

        public void ResetToDefault()
        {
            this.LogInfo("Reseting settings to default");

            var header = LanguageResources.AboutScreenResetMessage_MessageHeading_Success;
            var body = LanguageResources.AboutScreenResetMessage_MessageBody_Success;
            // Resets the user settings first, then the five key-binding state observers resolved
            // from the IoC container. An exception at any step skips the remaining resets.
            try
            {
                _userSettings.Reset();

                IoC.Get<ActivationKeyBindingStateObserver>().Reset();
                IoC.Get<PanKeyBindingStateObserver>().Reset();
                IoC.Get<ZoomKeyBindingStateObserver>().Reset();
                IoC.Get<PanStepKeyBindingStateObserver>().Reset();
                IoC.Get<GuestCalibrationBindingStateObserver>().Reset();
            }
            catch(Exception ex)
            {
                this.LogError("Error when reseting settings: " + ex);
                // Any failure swaps both the header and the body to the failure texts. The dialog
                // below is shown in either case.
                header = LanguageResources.AboutScreenResetMessage_MessageHeading_Fail;
                body = LanguageResources.AboutScreenResetMessage_MessageBody_Fail;
            }

            _messageDialogManager.ShowMessage(
                header,
                body,
                MessageDialogButtons.Ok,
                LanguageResources.General_Button_Close);
        }

        public ObservableCollection<EyeTrackerAboutInfoViewModel> InfoStates { get; }

        public string TobiiEyeXSoftware
        {
            get
            {
                // The version without its postfix drops the last dot-separated segment, so a value
                // shaped "a.b.c.d" shows as "a.b.c".
                var eyeXControlVersion = GetBundleVersion(false);
                return LanguageResources.AboutScreen_SecondaryHeading_YouAreRunning + " " + Application.Current.Resources["ProductName"] + " " + eyeXControlVersion;
            }
        }

        private string GetBundleVersion(bool shouldContainPostfix)
        {
            // An empty cache counts as not cached, so a lookup that found nothing is scanned again
            // on the next call.
            if (!string.IsNullOrEmpty(_bundleVersion))
            {
                return shouldContainPostfix ? _bundleVersion : _bundleVersion.Remove(_bundleVersion.LastIndexOf('.'));
            }

            string bundleName = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

            // Registry.LocalMachine opens the registry view that matches the process bitness,
            // unlike GetVersion, which takes an explicit view.
            using (RegistryKey baseKey = Registry.LocalMachine.OpenSubKey(bundleName))
            {
                if (null == baseKey) { return _bundleVersion; }

                string[] keyNames = baseKey.GetSubKeyNames();

                foreach (string keyName in keyNames)
                {
                    using (RegistryKey subKey = baseKey.OpenSubKey(keyName))
                    {
                        try
                        {
                            // Matches the first uninstall entry whose DisplayName contains the
                            // product text. Subkeys without a DisplayName are skipped by the
                            // null-conditional chain.
                            if (subKey?.GetValue("DisplayName")?.ToString().Contains("Tobii Eye Tracking") == true)
                            {
                                // The full version is cached before the postfix choice is applied,
                                // so later calls can return either form.
                                _bundleVersion = subKey.GetValue("DisplayVersion").ToString();
                                return shouldContainPostfix ? _bundleVersion : _bundleVersion.Remove(_bundleVersion.LastIndexOf('.'));
                            }
                        }
                        catch (Exception)
                        {
                            // An entry that throws, for example one without a DisplayVersion, is
                            // skipped and the scan goes on to the next subkey.
                            continue;
                        }
                    }
                }
            }
            // With no matching entry, the cache is set to empty and the empty string is returned.
            _bundleVersion = string.Empty;
            return _bundleVersion;
        }

        /// <summary>
        /// Scans the uninstall entries under HKLM in the requested view and returns the
        /// DisplayVersion of the first entry whose DisplayName contains displayName. It returns an
        /// empty string when no entry matches or the key is absent.
        /// </summary>
        private string GetVersion(string displayName, RegistryView registryView = RegistryView.Registry64)
        {
            string uninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

            // Opening the base key with an explicit view lets callers reach 64-bit or 32-bit
            // entries whatever the process bitness.
            using (RegistryKey hKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, registryView))
            {
                using (RegistryKey unistallKey = hKey.OpenSubKey(uninstallKey))
                {
                    if (null != unistallKey)
                    {
                        string[] keyNames = unistallKey.GetSubKeyNames();

                        foreach (string keyName in keyNames)
                        {
                            using (RegistryKey subKey = unistallKey.OpenSubKey(keyName))
                            {
                                try
                                {
                                    if (subKey?.GetValue("DisplayName")?.ToString().Contains(displayName) == true)
                                    {
                                        return subKey.GetValue("DisplayVersion").ToString();
                                    }
                                }
                                catch (Exception)
                                {
                                    continue;
                                }
                            }
                        }
                    }
                }
            }
            return string.Empty;
        }

        protected override void RegisterSettingsItems()
        {
            // Clearing first keeps rows from being duplicated when this runs again on a later
            // OnViewReady.
            InfoStates.Clear();

            // About info
            InfoStates.Add(new EyeTrackerAboutInfoViewModel("Tobii Eye Tracking Core SW", null, _context) { Value = GetBundleVersion(true) });
            // Rows built with a context key get their values through the context. Rows built with
            // a null key get their Value set here from the registry.
            InfoStates.Add(new EyeTrackerAboutInfoViewModel(LanguageResources.AboutScreenComponentes_MessageBody_EyeTrackerModel, "eyeTracking.info.modelname", _context));
            InfoStates.Add(new EyeTrackerAboutInfoViewModel(LanguageResources.AboutScreenComponentes_MessageBody_SerialNumber, "eyeTracking.info.serialnumber", _context));
            InfoStates.Add(new EyeTrackerAboutInfoViewModel(LanguageResources.AboutScreenComponentes_MessageBody_Firmware, "eyeTracking.info.firmwareversion", _context));
            InfoStates.Add(new EyeTrackerAboutInfoViewModel("Tobii Controller Core", "eyeTracking.info.tobiieyexcontrollercoreversion", _context));
            InfoStates.Add(new EyeTrackerAboutInfoViewModel("Tobii USB Service", "engine.info.internal.tobiiusbserviceversion", _context, false));
            // Driver
            InfoStates.Add(new EyeTrackerAboutInfoViewModel("Tobii Controller Driver", "engine.info.internal.tobiieyexcontrollerdriverversion", _context));
            // Service
            InfoStates.Add(new EyeTrackerAboutInfoViewModel("Tobii Service", "engine.info.internal.tobiiserviceversion", _context));
            // Engine
            InfoStates.Add(new EyeTrackerAboutInfoViewModel("Tobii Engine", "engine.info.version", _context));
            // Config
            InfoStates.Add(new EyeTrackerAboutInfoViewModel("Tobii Config", "engine.info.internal.tobiieyexconfigversion", _context));
            // Interaction
            InfoStates.Add(new EyeTrackerAboutInfoViewModel("Tobii Interaction", "engine.info.internal.tobiieyexinteractionversion", _context));

            // The face-authentication row appears only when a matching 64-bit uninstall entry
            // exists.
            string faceDriverVersion = GetVersion("Tobii Face", RegistryView.Registry64);
            if (!String.IsNullOrEmpty(faceDriverVersion))
            {
                InfoStates.Add(new EyeTrackerAboutInfoViewModel("Tobii Face Authentication for Windows Hello", null, _context) { Value = faceDriverVersion });
            }

            // The touchpad driver is looked up only when the touchpad settings constraint is
            // Visible.
            if (DetectPtpTouchpad())
            {
                string ptpDriverVersion = GetVersion("Tobii PTP Filter Driver", RegistryView.Registry64);
                if (!String.IsNullOrEmpty(ptpDriverVersion))
                {
                    InfoStates.Add(new EyeTrackerAboutInfoViewModel("Tobii Touchpad Driver", null, _context) { Value = ptpDriverVersion });
                }
            }

            // These three entries are read from the 32-bit registry view, unlike the lookups
            // above.
            string overviewValue = GetVersion("Tobii EyeX Overview", RegistryView.Registry32);
            string introValue = GetVersion("Tobii EyeX Intro", RegistryView.Registry32);
            string newUserIntroValue = GetVersion("Tobii EyeX MaverickIntro", RegistryView.Registry32);

            if (!String.IsNullOrEmpty(overviewValue))
            {
                InfoStates.Add(new EyeTrackerAboutInfoViewModel("Tobii Overview", null, _context) { Value = overviewValue });
            }

            // At most one Intro row is added. The first lookup wins, and the second is used only
            // when the first is empty.
            if (!String.IsNullOrEmpty(introValue))
            {
                InfoStates.Add(new EyeTrackerAboutInfoViewModel("Tobii Intro", null, _context) { Value = introValue });
            }
            else if (!String.IsNullOrEmpty(newUserIntroValue))
            {
                InfoStates.Add(new EyeTrackerAboutInfoViewModel("Tobii Intro", null, _context) { Value = newUserIntroValue });
            }

            // The collection reference does not change, so this notification only prompts bindings
            // to re-read the property.
            NotifyOfPropertyChange(() => InfoStates);
        }

        private void CopyToClipboard()
        {
            var dataObj = new DataObject();
            // Takes the Name of the first Win32_Processor returned by WMI, and the Model and
            // TotalPhysicalMemory of the first Win32_ComputerSystem.
            string cpuInfo = new ManagementObjectSearcher("select Name from Win32_Processor").Get().Cast<ManagementObject>().First()["Name"].ToString();
            ManagementObject computerSystem = new ManagementObjectSearcher("select * from Win32_ComputerSystem").Get().Cast<ManagementObject>().First();
            ulong totalPhysicalMemory = (ulong)computerSystem["TotalPhysicalMemory"];
            string hardwareInfo = computerSystem["Model"].ToString();
            string ramInfo = FormatBytes(totalPhysicalMemory);

            var sb = new System.Text.StringBuilder();
            sb.AppendLine($"Hardware: {hardwareInfo}, CPU: {cpuInfo}, RAM: {ramInfo}");
            sb.AppendLine($"OS Version: Microsoft Windows [Version {Environment.OSVersion.Version}] {(Environment.Is64BitOperatingSystem ? "x64" : "x86")}");

            // Rows are copied in the order they appear in InfoStates, as their title followed by
            // the displayed value.
            foreach (EyeTrackerAboutInfoViewModel info in InfoStates)
            {
                sb.AppendLine($"{info.Title} {info.DisplayedValue}");
            }

            // Stores the builder as text with autoConvert on, then hands the data object to the
            // system clipboard.
            dataObj.SetData(DataFormats.Text, sb, true);
            Clipboard.SetDataObject(dataObj);
        }

        /// <summary>
        /// Divides by 1024 until the value drops below 1024 and picks the matching suffix, rounding
        /// to whole units. For 17179869184 bytes the steps give 16777216, 16384 and 16 with i at 3,
        /// so the result is "16GB". 500 gives "500B", and 1600 gives 1.5625, shown as "2KB".
        /// </summary>
        private static string FormatBytes(ulong bytes)
        {
            string[] suffix = { "B", "KB", "MB", "GB", "TB" };
            int i;
            double dblSI = bytes;
            for (i = 0; i < suffix.Length && bytes >= 1024; i++, bytes /= 1024)
            {
                dblSI = bytes / 1024.0;
            }

            return $"{dblSI:0}{suffix[i]}";
        }

        public void Handle(ApplicationCommandMessage message)
        {
            // Every command other than Copy is ignored.
            if (message.Command == ApplicationCommand.Copy)
            {
                CopyToClipboard();
            }
        }

        private void AvailabilityControllerOnConstraintChanged(object sender, ConstraintChangedEventArgs constraintChangedEventArgs)
        {
            RefreshBetaModeState();
        }

        private void UserSettingsOnSettingsUpdated(object sender, SettingsUpdatedEventArgs settingsUpdatedEventArgs)
        {
            RefreshBetaModeState();
        }

        private void CreateBetaModeSetting()
        {
            // The toggle reads BetaMode.Enabled but writes ReleaseMaturityLevel: ExperimentalBeta
            // when on, Production when off. It also records the new value as a statistic.
            // Visibility and enabled state come from funcs the availability controller builds for
            // BetaModeSettings.
            BetaModeSetting = _settingItemFactory.CreateToggleSettingViewModel(
                LanguageResources.AboutScreenBeta_SecondaryHeading_Title,
                LanguageResources.AboutScreenBeta_Body_Description,
                () => _userSettings.BetaMode.Enabled,
                (value) =>
                {
                    _userSettings.ReleaseMaturityLevel = value ? ReleaseMaturity.ExperimentalBeta : ReleaseMaturity.Production;
                    _statisticRecorder.Record("settings.aboutcontrol.betafeatures.enabled", value);
                },
                _availabilityController.CreateIsVisibleFunc<BetaModeSettings>(),
                _availabilityController.CreateIsEnabledFunc<BetaModeSettings>());
        }

        /// <summary>
        /// Refresh on PropertyChangedBase raises a change for every property of the toggle, so its
        /// value, visibility and enabled state are all re-read.
        /// </summary>
        private void RefreshBetaModeState()
        {
            ((PropertyChangedBase)BetaModeSetting).Refresh();

            NotifyOfPropertyChange(nameof(IsBetaModeAvailable));
        }
    }
}
