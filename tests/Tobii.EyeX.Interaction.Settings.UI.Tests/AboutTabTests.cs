/*
 * Tests for the About tab and the message dialog manager. Each test runs against a fresh
 * ProgramContainer, which reads engine states from a file and keeps settings in the registry. A
 * test drives view model properties and methods, then checks what they left behind: user settings,
 * engine context states, statistics log lines from Records, trace output, or the dialogs captured
 * by TestWindowManager. Work that finishes in the background, such as the update check and the
 * troubleshoot launch, is awaited by polling with WaitFor. Script writes shell scripts, and their
 * paths go into machine registry values so that the tab launches them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Caliburn.Micro;
using Tobii.EyeX.Framework;
using Tobii.EyeX.Interaction.Settings.Configuration;
using Tobii.EyeX.Interaction.Settings.UI.Bootstrapping;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels.Dialogs;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels.SettingsItem;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels.Tabs;
using Tobii.EyeX.Interaction.UI.Common.Localization;
using Xunit;

namespace Tobii.EyeX.Interaction.Settings.UI.Tests
{
    public class AboutTabTests
    {
        /// <summary>
        /// Uses the same key=value-per-line format as ProgramContainer's default states, but ends
        /// with a newline so that the key bindings appended in the reset test each start on their
        /// own line.
        /// </summary>
        private const string States = "eyeTracking.state=Tracking\neyeTracking.highestEverConnectedCapabilities=Tracking, PrecisionTouchPad, TouchPadDriver\n";

        [Fact]
        public void UsageDataSwitchGatesStatisticsAndBetaToggleEnablesBetaItems()
        {
            using (var program = new ProgramContainer().Build())
            {
                // Turns usage data on and empties the log, so Records holds only the lines this
                // test produces.
                program.RecordStatistics();
                var tab = program.Resolve<AboutSettingTabViewModel>();
                var mouse = program.Resolve<MouseControlSettingTabViewModel>();
                mouse.Activate();
                // Single requires exactly one beta item among the mouse tab's detailed items; it
                // stays disabled until beta mode is on.
                var mouseClone = mouse.SettingsItems.OfType<ISettingItemDetailed>().Single(i => i.IsBeta);
                Assert.False(mouseClone.IsEnabled);

                // The one switch on the tab drives both TransmitUsageData and TransmitLogging.
                tab.SendUsageStatisticsAndReports = true;
                Assert.True(program.Settings.TransmitUsageData && program.Settings.TransmitLogging);
                // The beta toggle raises the maturity level to ExperimentalBeta, and the already
                // active mouse tab's beta item follows without being reactivated.
                tab.BetaModeSetting.Value = true;
                Assert.Equal(ReleaseMaturity.ExperimentalBeta, program.Settings.ReleaseMaturityLevel);
                Assert.True(program.Settings.BetaMode.Enabled);
                Assert.True(mouseClone.IsEnabled);

                tab.SendUsageStatisticsAndReports = false;
                Assert.False(program.Settings.TransmitUsageData || program.Settings.TransmitLogging);
                tab.BetaModeSetting.Value = false;
                Assert.False(program.Settings.BetaMode.Enabled);
                // Exactly one log line mentions betafeatures, and it ends with True; the
                // switch-off came after usage data had been turned off, and the test expects no
                // record of it.
                Assert.EndsWith("\tsettings.aboutcontrol.betafeatures.enabled\tTrue", Assert.Single(program.Records, l => l.Contains("betafeatures")));
            }
        }

        [Fact]
        public void CheckForUpdatesAndTroubleshootStartTheToolsTheRegistryNames()
        {
            // A unique temporary directory holds the scripts and the marker file, and it is
            // deleted recursively in finally.
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            var log = new StringWriter();
            // The listener collects the tab's trace messages into log; it is removed in finally so
            // that later tests don't write into it.
            var listener = new TextWriterTraceListener(log);
            Trace.Listeners.Add(listener);
            try
            {
                using (var program = new ProgramContainer().Build())
                {
                    var tab = program.Resolve<AboutSettingTabViewModel>();
                    // No updater path is in the registry yet, so the check is expected to end with
                    // result False once CanCheckForUpdates turns true again.
                    tab.CheckForUpdates();
                    WaitFor(() => tab.CanCheckForUpdates);
                    Assert.Contains("Check for update ended with result False", log.ToString());
                    tab.ReportTroubleshoot();
                    WaitFor(() => log.ToString().Contains("Failed to launch troubleshoot"));

                    // The updater script sleeps for one second, which keeps CanCheckForUpdates
                    // false right after CheckForUpdates returns; the next assertion depends on
                    // that delay.
                    program.SetMachineValue(@"Tobii\Updater", "Path", Script(dir, "updater", "sleep 1"));
                    // The troubleshoot script creates the file "ran" in dir, which proves that the
                    // process was actually started.
                    program.SetMachineValue(@"Tobii\Troubleshoot", "Path", Script(dir, "troubleshoot", "touch " + dir + "/ran"));
                    tab.CheckForUpdates();
                    Assert.False(tab.CanCheckForUpdates);
                    WaitFor(() => tab.CanCheckForUpdates);
                    Assert.Contains("Check for update ended with result True", log.ToString());
                    tab.ReportTroubleshoot();
                    WaitFor(() => File.Exists(Path.Combine(dir, "ran")));

                    // Only called; the test expects it not to throw.
                    tab.ReportBetaExperiences();
                }
            }
            finally
            {
                Trace.Listeners.Remove(listener);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ResetToDefaultResetsSettingsAndEngineKeyBindingsAndShowsTheOutcome()
        {
            // Five engine key binding state names. The states file sets each of them to VK_F1,
            // which is the value a reset must bring back.
            var bindings = new[] { "activation", "pan", "zoom", "panStep", "guestCalibration" }.Select(p => "keyBindings." + p).ToList();
            using (var program = new ProgramContainer(States + string.Join("\n", bindings.Select(p => p + "=VK_F1"))).Build())
            {
                program.Resolve<SettingsPanelMainViewModel>();
                var tab = program.Resolve<AboutSettingTabViewModel>();
                program.Settings.Pointers.ButtonWarp.Shortcut = "Ctrl+VK_F5";
                program.Settings.ReleaseMaturityLevel = ReleaseMaturity.ExperimentalBeta;
                tab.SendUsageStatisticsAndReports = true;
                // The engine states move to VK_F2, so the later check for VK_F1 can only pass if
                // the reset restored them.
                bindings.ForEach(p => program.Context.SetStateAsync(p, "VK_F2"));

                tab.ResetToDefault();
                // The reset empties the shortcut and drops beta mode, while the usage-data choice
                // and its switch on the tab stay on.
                Assert.Equal("", program.Settings.Pointers.ButtonWarp.Shortcut);
                Assert.False(program.Settings.BetaMode.Enabled);
                Assert.True(program.Settings.TransmitUsageData && program.Settings.TransmitLogging && tab.SendUsageStatisticsAndReports);
                Assert.All(bindings, p => Assert.Equal("VK_F1", program.Context.GetState(p)));

                // Replaces the resolver set by ProgramContainer.Build for the rest of this test,
                // so the second reset fails; the dialogs shown are then the success heading
                // followed by the fail heading.
                IoC.GetInstance = (type, key) => throw new InvalidOperationException();
                tab.ResetToDefault();
                Assert.Equal(
                    new[] { LanguageResources.AboutScreenResetMessage_MessageHeading_Success, LanguageResources.AboutScreenResetMessage_MessageHeading_Fail },
                    program.WindowManager.Shown.Cast<MessageDialogViewModel>().Select(d => d.Title));
            }
        }

        [Fact]
        public void MessageDialogIsShownByTheMainViewModelWithGazeHeldAndItsAnswerReturned()
        {
            using (var program = new ProgramContainer().Build())
            {
                program.Resolve<SettingsPanelMainViewModel>();
                var agent = program.Resolve<SettingsPanelAgent>();
                var passed = new List<InteractionEvent>();
                agent.Provider.EventHandled += (sender, e) => passed.Add(e);
                // A gaze-aware event on the element "tab"; the same instance is dispatched both
                // while the dialog is up and after it closes.
                var gaze = new InteractionEvent("tab", new[] { Behavior.GazeAware(1) });
                // Showing runs inside ShowDialog, so this dispatch happens while the dialog counts
                // as shown, and the agent must hold the event back.
                program.WindowManager.Showing = dialog => agent.Dispatch(gaze);
                // ShowDialog returns Answer, which ShowMessage is expected to hand back as the
                // user's answer.
                program.WindowManager.Answer = true;

                var answer = program.Resolve<IMessageDialogManager>().ShowMessage("Title", "Body", MessageDialogButtons.OkCancel, "Yes", "No");

                Assert.True(answer);
                Assert.Empty(passed);
                var shown = Assert.IsType<MessageDialogViewModel>(Assert.Single(program.WindowManager.Shown));
                Assert.Equal(new[] { "Title", "Body", "Yes", "No" }, new[] { shown.Title, shown.Message, shown.OkText, shown.CancelText });
                // Once the dialog has closed, the same event reaches the provider again.
                agent.Dispatch(gaze);
                Assert.Single(passed);

                // With no button texts given, the defaults are "OK" and "Close".
                program.Resolve<IMessageDialogManager>().ShowMessage("Title", "Body", MessageDialogButtons.OkCancel);
                var defaults = (MessageDialogViewModel)program.WindowManager.Shown.Last();
                Assert.Equal(new[] { "OK", "Close" }, new[] { defaults.OkText, defaults.CancelText });
            }
        }

        /// <summary>
        /// Writes a /bin/sh script that runs command, then waits for chmod to finish so that the
        /// returned path is already executable; this needs a Unix-like shell.
        /// </summary>
        private static string Script(string dir, string name, string command)
        {
            var path = Path.Combine(dir, name);
            File.WriteAllText(path, "#!/bin/sh\n" + command + "\n");
            Process.Start("chmod", "+x " + path).WaitForExit();
            return path;
        }

        /// <summary>
        /// Polls up to 100 times, 50 ms apart (about 5 s), then asserts the condition once more, so
        /// a timeout fails the test.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            for (var i = 0; i < 100 && !condition(); i++)
            {
                Thread.Sleep(50);
            }
            Assert.True(condition());
        }
    }
}
