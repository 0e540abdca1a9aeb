/*
 * Drives the main settings window. Its own activation and deactivation are passed on to the tab
 * view model, each ShowMessageDialogMessage from the event aggregator is shown as a modal message
 * dialog, and Ctrl+C publishes a copy command on the UI thread. Gaze-aware events are switched off
 * for as long as a dialog is open, and the dialog's result is written back onto the incoming
 * message object.
 */
using System.Windows.Input;
using Caliburn.Micro;
using Tobii.EyeX.Interaction.Core;
using Tobii.EyeX.Interaction.Settings.UI.Bootstrapping;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels.Dialogs;
using Tobii.EyeX.Model;

namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels
{
    public class SettingsPanelMainViewModel : Screen, IHandle<ShowMessageDialogMessage>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IWindowManager _windowManager;
        private readonly IContext _context;
        private readonly SettingsPanelAgent _settingsPanelAgent;

        public SettingsPanelMainViewModel(SettingTabsViewModel settingTabs, IEventAggregator eventAggregator, IWindowManager windowManager, IContext context, SettingsPanelAgent settingsPanelAgent)
        {
            SettingTabs = settingTabs;
            _eventAggregator = eventAggregator;
            _windowManager = windowManager;
            _context = context;
            _settingsPanelAgent = settingsPanelAgent;

            DisplayName = Properties.Resources.WindowTitle;
            // Subscribing here lets the view model receive dialog messages from construction on,
            // whether or not it is active.
            _eventAggregator.Subscribe(this);
        }

        public SettingTabsViewModel SettingTabs { get; }

        protected override void OnActivate()
        {
            SettingTabs.Activate();
        }

        protected override void OnDeactivate(bool close)
        {
            SettingTabs.Deactivate(close);
        }

        public void Handle(ShowMessageDialogMessage message)
        {
            var dialog = new MessageDialogViewModel(_context, message.Title, message.Message, message.MessageDialogButtons, message.OkText, message.CancelText);

            _settingsPanelAgent.DisableGazeAwareEvents();
            try
            {
                // Stores the nullable result (true, false or null) on the message itself.
                message.DialogResult = _windowManager.ShowDialog(dialog);
            }
            finally
            {
                _settingsPanelAgent.EnableGazeAwareEvents();
            }
        }

        public void KeyDown(KeyEventArgs e)
        {
            // Modifiers must equal Control exactly, so Ctrl+Shift+C does not trigger copy.
            if (e.Key == Key.C && Keyboard.Modifiers == ModifierKeys.Control)
            {
                _eventAggregator.PublishOnUIThread(new ApplicationCommandMessage(ApplicationCommand.Copy));
            }
        }
    }
}
