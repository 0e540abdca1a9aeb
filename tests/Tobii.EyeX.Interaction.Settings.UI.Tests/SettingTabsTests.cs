/*
 * Tests for the setting tabs of the panel. Each test builds a ProgramContainer with the engine
 * states it needs, activates a tab through Tab, changes items, settings or engine states, and then
 * checks the tab's items, the stored user settings and the statistics lines. Statistics turns the
 * raw log into "name values" pairs. Touchpad runs a whole container per registry case so that the
 * touchpad checks can be compared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Caliburn.Micro;
using Tobii.EyeX.Interaction.Settings.Configuration;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels.SettingsItem;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels.Tabs;
using Xunit;
using static Tobii.EyeX.Interaction.UI.Common.Localization.LanguageResources;

namespace Tobii.EyeX.Interaction.Settings.UI.Tests
{
    public class SettingTabsTests
    {
        [Fact]
        public void TabStripShowsAvailableTabsInOrderAndRebuildsAfterThrottle()
        {
            // With only the Tracking capability, the touchpad and mouse tabs are left out; Build
            // is never called here, because Resolve builds on first use.
            using (var program = new ProgramContainer("eyeTracking.highestEverConnectedCapabilities=Tracking"))
            {
                var main = program.Resolve<SettingsPanelMainViewModel>();
                main.Activate();
                ((IViewAware)main.SettingTabs).AttachView(new object());
                var tabs = main.SettingTabs;
                // Names each tab type without its suffix, so PowerSettingTabViewModel becomes
                // "Power", and joins them with commas.
                Func<string> shown = () => string.Join(",", tabs.Items.Select(t => t.GetType().Name.Replace("SettingTabViewModel", "")));
                Assert.Equal("Power,Security,Windows,About", shown());
                Assert.True(Assert.IsType<PowerSettingTabViewModel>(tabs.ActiveItem).IsActive);

                program.Context.SetStateAsync("eyeTracking.highestEverConnectedCapabilities", "Tracking, PrecisionTouchPad, TouchPadDriver");
                // The strip doesn't rebuild at once on a capability change; it rebuilds after a
                // throttle.
                Assert.Equal(4, tabs.Items.Count);
                // Polls every 20 ms until six tabs appear or about 5 s have been counted in
                // sleeps.
                for (var waited = 0; tabs.Items.Count < 6 && waited < 5000; waited += 20)
                {
                    Thread.Sleep(20);
                }

                // The touchpad and mouse tabs are inserted between Security and Windows.
                Assert.Equal("Power,Security,TouchpadControl,MouseControl,Windows,About", shown());
            }
        }

        [Fact]
        public void PowerItemsWriteAndRecordAndNeedPresence()
        {
            using (var program = new ProgramContainer())
            {
                var s = program.Settings;
                var power = Tab<PowerSettingTabViewModel>(program);
                program.RecordStatistics();
                // Every power item is a parent; delay is the first child of the first item, and
                // the second item's first child is a toggle.
                var items = power.SettingsItems.Cast<ISettingItemParentDetailed>().ToList();
                var delay = (IntegerSettingViewModel)items[0].Children[0];
                Assert.Equal(Power_Body_SettingsApplyToYourActiveWindowsPowerPlan, power.ConstraintInformation);
                Assert.True(items.All(i => i.IsVisible && i.IsEnabled));

                // Switches every parent toggle off.
                items.ForEach(i => i.Value = false);
                delay.Value = 20;
                ((ISettingItemDetailed)items[1].Children[0]).Value = false;

                var p = s.Presence;
                Assert.Equal(new bool[6], new[] { p.DimScreen.Enabled, s.Moonshot.Keyboard.Enabled, p.StayAwake.Enabled, p.TurnOnDisplay.Enabled, s.Moonshot.Logo.Enabled, p.WakeOnGaze.Enabled });
                // Worked numbers: a delay of 20 gives DimScreenTimeoutS 20, and the child toggle
                // set to false gives keyboard strategy 1; the delay spans 5 to 60 in steps of 5.
                Assert.Equal(new[] { 20, 1, 5, 60, 5 }, new[] { p.DimScreen.DimScreenTimeoutS, s.Moonshot.Keyboard.Strategy, delay.Min, delay.Max, delay.ChangeStep });
                // Records come in write order, under statistic names that differ from the settings
                // (keepawake, displayoff). The keyboard strategy is recorded as the item's False,
                // not the stored 1.
                Assert.Equal(
                    "presence.dimscreen.enabled False,keyboardlightcontrol.keyboard.enabled False,presence.keepawake.enabled False,presence.displayoff.enabled False,"
                    + "keyboardlightcontrol.logo.enabled False,presence.wakeongaze.enabled False,presence.dimscreen.delayms 20,keyboardlightcontrol.keyboard.strategy False",
                    Statistics(program));

                // Turning presence off changes the constraint text and disables every item and
                // child.
                p.Enabled = false;
                Assert.Equal(Power_Body_WindowsPowerplanDisabledInfo, power.ConstraintInformation);
                Assert.DoesNotContain(items.Concat(items.SelectMany(i => i.Children)), i => i.IsEnabled);
            }
        }

        [Fact]
        public void PowerFollowsDisplayCountAndDeviceState()
        {
            using (var program = new ProgramContainer("eyeTracking.state=Tracking\ndisplay.count=1"))
            {
                var power = Tab<PowerSettingTabViewModel>(program);
                var changed = new HashSet<string>();
                // Collects the name of every property change that the tab raises.
                power.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
                Func<bool[]> flags = () => new[] { power.IsDeviceTracking, power.IsDevicePaused, power.IsDeviceDisconnected };
                Assert.Equal(new[] { true, false, false }, flags());

                // A second display switches the constraint text and disables the dim screen
                // toggle.
                program.Context.SetStateAsync("display.count", 2);
                Assert.Equal(Power_Body_MoreThanOneMonitor, power.ConstraintInformation);
                Assert.False(power.DimScreenToggleSetting.IsEnabled);
                program.Context.SetStateAsync("eyeTracking.state", "Paused");
                Assert.Equal(new[] { false, true, false }, flags());
                program.Context.SetStateAsync("eyeTracking.state", "DeviceNotConnected");
                Assert.Equal(new[] { false, false, true }, flags());
                // The three device flags must all have raised PropertyChanged.
                Assert.Superset(new HashSet<string> { "IsDeviceTracking", "IsDevicePaused", "IsDeviceDisconnected" }, changed);
            }
        }

        [Fact]
        public void SecurityLockAndDelayInMinutesAndSeconds()
        {
            using (var program = new ProgramContainer())
            {
                var lockWindows = program.Settings.Security.LockWindows;
                var toggle = (ISettingItemParentDetailed)Tab<SecuritySettingTabViewModel>(program).SettingsItems.Single();
                var delay = (IntegerSettingViewModel)toggle.Children.Single();
                program.RecordStatistics();
                // The delay stays hidden while the lock toggle is off, and its default of 60 s
                // shows as "1" plus the minutes abbreviation.
                Assert.False(delay.IsVisible);
                Assert.Equal("1" + General_Status_AbbreviationMinutes, delay.DisplayedValue);

                toggle.Value = true;
                delay.Value = 75;
                Assert.True(delay.IsVisible && lockWindows.Enabled);
                Assert.Equal(new[] { 75, 15, 300, 15 }, new[] { lockWindows.LockWindowsTimeoutS, delay.Min, delay.Max, delay.ChangeStep });
                // 75 s is 1 minute and 15 seconds, shown as the two parts joined by a space; the
                // range is 15 to 300 in steps of 15.
                Assert.Equal("1" + General_Status_AbbreviationMinutes + " 15" + General_Status_AbbreviationSeconds, delay.DisplayedValue);
                Assert.Equal("security.lockwindows.enabled True,security.lockwindows.delays 75", Statistics(program));
            }
        }

        [Fact]
        public void TouchpadItemsFollowTheDetectedTouchpad()
        {
            using (var program = new ProgramContainer())
            {
                // Written before the tab is built so that detection sees it; this driver version
                // counts as supported.
                program.SetMachineValue(@"Synaptics\SynTP\Install", "DriverVersion", "19.2.17.59");
                var touchpad = Tab<TouchpadControlSettingTabViewModel>(program);
                var s = program.Settings;
                var items = touchpad.SettingsItems.Cast<ISettingItemParentDetailed>().ToList();
                // The first item's children are a beta hint and the warp-instantly item; the hint
                // stays visible until beta mode is on.
                var hint = Assert.IsType<BetaHintViewModel>(items[0].Children[0]);
                var warpInstantly = (ISettingItemDetailed)items[0].Children[1];
                Assert.True(items.Count == 3 && items.All(i => i.IsEnabled) && touchpad.IsDriverSupported && touchpad.IsDriverExisting);
                Assert.True(warpInstantly.IsBeta && !warpInstantly.IsEnabled && hint.IsVisible);

                items.ForEach(i => i.Value = false);
                s.ReleaseMaturityLevel = ReleaseMaturity.ExperimentalBeta;
                Assert.True(warpInstantly.IsEnabled && !hint.IsVisible);
                warpInstantly.Value = false;

                var t = s.Touchpad;
                // The test expects the warp-instantly item set to false to leave
                // WarpInstantly.Value true.
                Assert.Equal(new[] { false, false, false, true }, new[] { t.TouchClick.Enabled, t.GazeScroll.Enabled, t.TouchpadPinch.Enabled, t.WarpInstantly.Value });
            }

            // Each case uses its own container: a precision touchpad device gives two enabled
            // items, an older driver version gives three disabled items and is unsupported, and no
            // value gives no items.
            Assert.Equal("2 items, 2 enabled, supported True, existing True", Touchpad(@"Tobii\PrecisionTouchpad", "DeviceName", "PTP0001"));
            Assert.Equal("3 items, 0 enabled, supported False, existing True", Touchpad(@"Synaptics\SynTP\Install", "DriverVersion", "18.1.5.0"));
            Assert.Equal("0 items, 0 enabled, supported False, existing False", Touchpad());
        }

        [Fact]
        public void MouseZoneInMillimetresShortcutsAndBetaClone()
        {
            using (var program = new ProgramContainer())
            {
                var pointers = program.Settings.Pointers;
                // Set before the tab is built; 50 mm shows as 5 in centimetres.
                pointers.MotionWarp.SizeOfWarpInactiveZoneInMm = 50;
                var items = Tab<MouseControlSettingTabViewModel>(program).SettingsItems.ToList();
                program.RecordStatistics();
                var onMove = (ISettingItemParentDetailed)items[0];
                var zone = (IntegerSettingViewModel)onMove.Children[0];
                var onClick = (ISettingItemParentDetailed)items[1];
                var clone = (ISettingItemDetailed)items[3];
                Assert.Equal(5, zone.Value);

                // 3 cm is stored as 30 mm.
                zone.Value = 3;
                ((ISettingItemDetailed)onMove.Children[1]).Value = true;
                // A non-empty shortcut turns button warp on, and an empty one turns it off again.
                onClick.Value = "Ctrl+VK_F5";
                Assert.True(pointers.ButtonWarp.Enabled);
                onClick.Value = "";
                ((ISettingItemDetailed)onClick.Children[0]).Value = true;
                // Turning on-move off disables motion warp and hides the zone child.
                onMove.Value = false;

                Assert.Equal(30, pointers.MotionWarp.SizeOfWarpInactiveZoneInMm);
                Assert.Equal("3" + General_Status_AbbreviationCentimeters, zone.DisplayedValue);
                Assert.Equal(new[] { true, false, true, false, false }, new[] { pointers.MotionWarp.WarpRequireMatchingDirectionalMouseMove, pointers.ButtonWarp.Enabled, pointers.ButtonWarp.ShouldPerformMouseClickOnRelease, pointers.MotionWarp.Enabled, zone.IsVisible });
                // The first record is the zone write, already converted to millimetres.
                Assert.StartsWith("mousecontrol.cursoracceleration.motionwarp.sizeofwarpinactivezoneinmm 30,", Statistics(program));

                // items[2] is a hint that stays visible until beta mode; the clone item is beta
                // and disabled until then.
                Assert.True(clone.IsBeta && !clone.IsEnabled && items[2].IsVisible);
                program.Settings.ReleaseMaturityLevel = ReleaseMaturity.ExperimentalBeta;
                Assert.True(clone.IsEnabled && !items[2].IsVisible);
                clone.Value = "Ctrl+VK_F6";
                Assert.True(pointers.MouseClone.Enabled && pointers.MouseClone.Shortcut == "Ctrl+VK_F6");
            }
        }

        [Fact]
        public void WindowsTogglesWriteAndBetaHintWaitsForBetaMode()
        {
            using (var program = new ProgramContainer())
            {
                var s = program.Settings;
                var items = Tab<WindowsSettingTabViewModel>(program).SettingsItems.ToList();
                var toggles = items.OfType<ISettingItemDetailed>().ToList();
                // items[3] is the beta hint, and toggles[3] and toggles[4] are the beta toggles
                // disabled before beta mode.
                Assert.True(items[3].IsVisible && !toggles[3].IsEnabled && !toggles[4].IsEnabled);

                s.ReleaseMaturityLevel = ReleaseMaturity.ExperimentalBeta;
                Assert.False(items[3].IsVisible);
                // Inverting every toggle and expecting false, false, false, true, true implies
                // that the first three start on and the last two start off.
                toggles.ForEach(i => i.Value = !(bool)i.Value);

                var w = s.WindowsCore;
                Assert.Equal(new[] { false, false, false, true, true }, new[] { w.AppSwitcher.AltTab.Enabled, w.AppSwitcher.WinTab.Enabled, w.SnapAssist.Enabled, w.ActionCenter.NotificationDismiss.Enabled, s.JustType.Enabled });
            }
        }

        [Fact]
        public void UserSettingsPersistAndReset()
        {
            // Both containers exist before any write, so the second constructor's clearing of the
            // key removes nothing. Both read the same registry key, so writes through one show up
            // in the other; reset defaults are 60, Production and an empty shortcut.
            using (var first = new ProgramContainer())
            using (var second = new ProgramContainer())
            {
                first.Settings.Security.LockWindows.LockWindowsTimeoutS = 75;
                first.Settings.ReleaseMaturityLevel = ReleaseMaturity.ExperimentalBeta;
                first.Settings.Pointers.MouseClone.Shortcut = "Ctrl+VK_F5";
                Func<IUserSettings, string> read = s => s.Security.LockWindows.LockWindowsTimeoutS + " " + s.ReleaseMaturityLevel + " " + s.Pointers.MouseClone.Shortcut;
                Assert.Equal("75 ExperimentalBeta Ctrl+VK_F5", read(second.Settings));

                second.Settings.Reset();
                Assert.Equal("60 Production ", read(first.Settings));
            }
        }

        /// <summary>
        /// Resolves the tab and activates it before its items are read.
        /// </summary>
        private static T Tab<T>(ProgramContainer program) where T : Screen
        {
            var tab = program.Resolve<T>();
            tab.Activate();
            return tab;
        }

        /// <summary>
        /// Builds a fresh container, writing one machine value from the key, name and value given
        /// (if any), and describes the touchpad tab as item count, enabled count and the two driver
        /// flags.
        /// </summary>
        private static string Touchpad(params string[] fact)
        {
            using (var program = new ProgramContainer())
            {
                if (fact.Length > 0)
                {
                    program.SetMachineValue(fact[0], fact[1], fact[2]);
                }

                var tab = Tab<TouchpadControlSettingTabViewModel>(program);
                return $"{tab.SettingsItems.Count} items, {tab.SettingsItems.Count(i => i.IsEnabled)} enabled, supported {tab.IsDriverSupported}, existing {tab.IsDriverExisting}";
            }
        }

        // The tabs' own records ("settings." dropped), without the "settings.changed" record of each write.
        private static string Statistics(ProgramContainer program)
        {
            // Field 1 of each tab-separated line is the event name. For example, a line whose
            // fields end "settings.security.lockwindows.enabled", "True" becomes
            // "security.lockwindows.enabled True".
            var records = program.Records.Select(line => line.Split('\t')).Where(r => r[1] != "settings.changed");
            return string.Join(",", records.Select(r => r[1].Substring("settings.".Length) + " " + string.Join(" ", r.Skip(2))));
        }
    }
}
