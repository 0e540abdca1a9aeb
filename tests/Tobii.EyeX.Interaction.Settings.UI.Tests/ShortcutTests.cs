/*
 * Builds the full settings program in its container, activates the mouse tab and drives the
 * warp-on-click shortcut item through two values. Each value is checked both in the stored pointer
 * settings and in the text the item reads back. Ctrl+F5 is stored as "Ctrl+VK_F5" with warp
 * enabled. The empty shortcut clears the stored string, disables warp and reads back as the no-key
 * status text.
 */
using System.Linq;
using Tobii.Common.Input;
using Tobii.Common.Input.BackparsingEngine.Analysis.InputTokens;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels.Dialogs;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels.SettingsItem;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels.Tabs;
using Tobii.EyeX.Interaction.UI.Common.Localization;
using Xunit;

namespace Tobii.EyeX.Interaction.Settings.UI.Tests
{
    public class ShortcutTests
    {
        [Fact]
        public void AcceptedShortcutReachesWarpOnClickAndTheEmptyOneDisablesIt()
        {
            using (var program = new ProgramContainer().Build())
            {
                var mouse = program.Resolve<MouseControlSettingTabViewModel>();
                mouse.Activate();
                // Single fails the test if the localized title matches no shortcut item or more
                // than one.
                var warpOnClick = mouse.SettingsItems.OfType<KeyboardShortcutSettingViewModel>()
                    .Single(i => i.Title == LanguageResources.MouseWarpOnClick_SecondaryHeading_Title);
                var ctrlF5 = new ShortcutViewModel(new ButtonInputToken(VirtualKey.VK_F5, ButtonState.Press, ModifierKeys.Ctrl));
                var empty = new ShortcutViewModel("");
                Assert.Equal("CTRL+F5", ctrlF5.PresentationString);
                Assert.Equal(LanguageResources.General_Status_NoKey, empty.PresentationString);

                // Value is written in serialization form but read back in presentation form, so
                // the written and read strings differ.
                warpOnClick.Value = ctrlF5.GetSerializationString();
                Assert.Equal("Ctrl+VK_F5", program.Settings.Pointers.ButtonWarp.Shortcut);
                Assert.True(program.Settings.Pointers.ButtonWarp.Enabled);
                Assert.Equal("CTRL+F5", warpOnClick.Value);

                warpOnClick.Value = empty.GetSerializationString();
                Assert.Equal("", program.Settings.Pointers.ButtonWarp.Shortcut);
                Assert.False(program.Settings.Pointers.ButtonWarp.Enabled);
                Assert.Equal(LanguageResources.General_Status_NoKey, warpOnClick.Value);
            }
        }
    }
}
