/*
 * Builds the program container and checks its wiring. The main view model resolves with its
 * display name, and exactly the six listed tab view models are registered under ISettingTabItem.
 * The host holds one interactor agent, the very instance the container resolves for
 * SettingsPanelAgent.
 */
using System.Linq;
using Tobii.EyeX.Interaction.Settings.UI.Bootstrapping;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels.Tabs;
using Xunit;

namespace Tobii.EyeX.Interaction.Settings.UI.Tests
{
    public class StartTests
    {
        [Fact]
        public void ContainerResolvesTheMainViewModelWithEveryTabAndOneAgentForTheHost()
        {
            using (var program = new ProgramContainer().Build())
            {
                var main = program.Resolve<SettingsPanelMainViewModel>();

                Assert.Equal("Settings", main.DisplayName);
                Assert.Equal(
                    new[] { "AboutSettingTabViewModel", "MouseControlSettingTabViewModel", "PowerSettingTabViewModel", "SecuritySettingTabViewModel", "TouchpadControlSettingTabViewModel", "WindowsSettingTabViewModel" },
                    program.Container.ResolveAll<ISettingTabItem>().Select(tab => tab.GetType().Name).OrderBy(name => name));
                Assert.Same(program.Resolve<SettingsPanelAgent>(), program.Host.InteractorAgents.Single());
            }
        }
    }
}
