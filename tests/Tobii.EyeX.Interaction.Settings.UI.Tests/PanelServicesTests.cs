/*
 * Tests for the services wired up by ProgramContainer: settings written through to the registry
 * and recorded as statistics, the TCP automation channel that drives the About tab's test module,
 * the panel agent's filter on gaze-aware events, and the constraint factory manager built on
 * Caliburn's SimpleContainer. Each test builds its own container, except the constraint test,
 * which uses none.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using Caliburn.Micro;
using Microsoft.Win32;
using Tobii.EyeX.Framework;
using Tobii.EyeX.Integration.Framework;
using Tobii.EyeX.Interaction.Core.Constraints;
using Tobii.EyeX.Interaction.Core.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Core.Statistics;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;
using Tobii.EyeX.Interaction.Settings.Configuration;
using Tobii.EyeX.Interaction.Settings.UI.Bootstrapping;
using Xunit;

namespace Tobii.EyeX.Interaction.Settings.UI.Tests
{
    public class PanelServicesTests
    {
        [Fact]
        public void WrittenSettingIsRecordedAndStoredWhileReadingRecordsNothing()
        {
            using (var program = new ProgramContainer().Build())
            {
                var settings = program.Settings;
                program.RecordStatistics();

                // Only the write produces a log line; the read on the next line adds none, which
                // is why Single succeeds.
                settings.Pointers.MouseClone.Shortcut = "Ctrl+VK_F5";
                Assert.Equal("Ctrl+VK_F5", settings.Pointers.MouseClone.Shortcut);

                var record = Assert.Single(program.Records);
                // The record uses the lower-case dotted setting name, while the registry value
                // name keeps its Pascal case.
                Assert.EndsWith("\tsettings.changed\tpointers.mouseclone.shortcut\tCtrl+VK_F5", record);
                Assert.Equal("Ctrl+VK_F5", Registry.GetValue(@"HKEY_CURRENT_USER\Software\Tobii\EyeX\Settings", "Pointers.MouseClone.Shortcut", null));
            }
        }

        [Fact]
        public void AutomationChannelClicksKnownEnabledItemsAndAnswersErrors()
        {
            // The file name is the same id that ProgramContainer gives BrandingManager. It is
            // written before Build so the branding manager can see it, and deleted in finally so
            // later tests run without it.
            var brandingFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "78f4cb1a97f04a7792b06880a22225e0.branding");
            File.WriteAllText(brandingFile, "BetaModeSettings");
            try
            {
                using (var program = new ProgramContainer().Build())
                using (var messenger = program.Container.Resolve<ICommandMessenger>())
                {
                    program.RecordStatistics();
                    // Every ITestModule in the container is registered before Run starts the
                    // channel.
                    program.Container.ResolveAll<ITestModule>().ToList().ForEach(messenger.RegisterTestModule);
                    messenger.Run();

                    // The channel is reached on loopback at a fixed port, so only one such test
                    // can run at a time.
                    using (var client = new TcpClient("127.0.0.1", 47391))
                    using (var reader = new StreamReader(client.GetStream()))
                    using (var writer = new StreamWriter(client.GetStream()) { AutoFlush = true })
                    {
                        // A request is one line, made of the module id, a space and the command,
                        // and the answer is the next line read.
                        Func<string, string> ask = command =>
                        {
                            writer.WriteLine(IntegrationIds.TestModuleId_SettingsAboutTab + " " + command);
                            return reader.ReadLine();
                        };

                        // An enabled item reports "Enabled"; clicking a disabled item answers
                        // ERROR_UI_ITEM_NOT_CLICKED, clicking an unknown item answers
                        // ERROR_FAILED, and clicking an enabled item answers OK.
                        Assert.Equal("Enabled", ask("GetTestModuleState CheckForUpdates"));
                        Assert.Equal("Disabled", ask("GetTestModuleState BetaFeedback"));
                        Assert.Equal("ERROR_UI_ITEM_NOT_CLICKED", ask("ClickItem BetaFeedback"));
                        Assert.Equal("ERROR_FAILED", ask("ClickItem NoSuchItem"));
                        Assert.Equal("OK", ask("ClickItem CheckForUpdates"));
                    }

                    // A click through the channel is recorded in the statistics just as a click in
                    // the UI would be.
                    Assert.Contains(program.Records, line => line.Contains("\tupdates.softwareupdate.checkforupdate.clicked"));
                }
            }
            finally
            {
                File.Delete(brandingFile);
            }
        }

        [Fact]
        public void DisabledGazeAwareEventsDropOnlyEventsThatGiveGaze()
        {
            using (var program = new ProgramContainer().Build())
            {
                // Build added exactly one SettingsPanelAgent to the host.
                var agent = program.Host.InteractorAgents.OfType<SettingsPanelAgent>().Single();
                var passed = new List<InteractionEvent>();
                agent.Provider.EventHandled += (sender, e) => passed.Add(e);
                // With gaze-aware events disabled, the first two events are expected to be dropped
                // and the last two passed on, in order.
                var events = new[]
                {
                    new InteractionEvent("tab", new[] { Behavior.GazeAware(1) }),
                    new InteractionEvent("tab", new[] { Behavior.ActivationFocusChanged(0, 1) }),
                    new InteractionEvent("tab", new[] { Behavior.Activated() }),
                    new InteractionEvent("tab", new[] { Behavior.GazeAware(0) }),
                };

                agent.DisableGazeAwareEvents();
                events.ToList().ForEach(agent.Dispatch);
                Assert.Equal(events.Skip(2), passed);

                passed.Clear();
                // After re-enabling, all four events pass on in dispatch order.
                agent.EnableGazeAwareEvents();
                events.ToList().ForEach(agent.Dispatch);
                Assert.Equal(events, passed);
            }
        }

        [Fact]
        public void SimpleContainerFactoryCreatesTheConstraintOfItsAttribute()
        {
            // The factory is registered under the generic factory interface for its attribute
            // type, and the manager finds it there by attribute.
            var container = new SimpleContainer();
            container.RegisterInstance(typeof(IConstraintFactory<PredefinedConstraintAttribute>), null, new PredefinedConstraintFactory());
            var manager = new SimpleContainerConstraintFactoryManager(container);

            var constraint = manager.GetConstraint(new PredefinedConstraintAttribute { ConstraintLevel = ConstraintLevel.Functional });

            Assert.Equal(ConstraintLevel.Functional, constraint.Level);
            // Registering another factory for an attribute type the container already serves is
            // expected to throw.
            Assert.Throws<InvalidOperationException>(() => manager.RegisterFactoryForAttribute(new PredefinedConstraintFactory()));
        }
    }
}
