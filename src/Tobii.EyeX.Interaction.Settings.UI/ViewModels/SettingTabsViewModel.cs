using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Caliburn.Micro;
using Tobii.EyeX.Common.Extensions;
using Tobii.EyeX.Interaction.Core.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Core.Utils;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels.Tabs;
using Tobii.EyeX.Wpf;

namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels
{
    /// <summary>
    /// View model for the SettingTabs view
    /// </summary>
    public class SettingTabsViewModel : Conductor<ISettingTabItem>.Collection.OneActive
    {
        private readonly IEnumerable<ISettingTabItem> _settingTabItems;
        private readonly IAvailabilityController _availabilityController;
        private readonly ThrottledInvoker _delaySettings = new ThrottledInvoker();

        public SettingTabsViewModel(IEnumerable<ISettingTabItem> settingTabItems, IAvailabilityController availabilityController)
        {
            _settingTabItems = settingTabItems;
            _availabilityController = availabilityController;

            // Every tab type is registered before any constraint level is read or subscription
            // made for it.
            _settingTabItems.ForEach(x => _availabilityController.AddType(x.GetType()));            
        }

		private void OnAvailabilityChanged(ConstraintChangedEventArgs e)
		{
			// Each change resets the invoker before triggering, then rebuilds the tab list after a
			// 200 ms delay, on the UI thread.
			_delaySettings.Reset();
			_delaySettings.Trigger(() => Execute.OnUIThreadAsync(() =>
			{
				// AddSettingsTabs only adds, so clearing first keeps tabs from appearing twice
				// after a rebuild.
				Items.Clear();
                AddSettingsTabs();
			}), 200);
		}

        protected override void OnViewReady(object view)
        {
            AddSettingsTabs();

            ChangeTabCommand = new ActionCommand<ActivatedArgs>(ChangeTab);
            LookTabCommand = new ActionCommand<HasGazeChangedArgs>(LookTab);
            Execute.OnUIThreadAsync(() =>
            {
                // Queued after the first AddSettingsTabs, so availability callbacks rebuild a list
                // that is already populated.
                _settingTabItems.ForEach(x => _availabilityController.Subscribe(x.GetType(), OnAvailabilityChanged));
            });
		}

        private void AddSettingsTabs()
        {
            foreach (var tab in _settingTabItems.OrderBy(d => d.TabOrderPosition))
            {
                var constraintLevel = _availabilityController.GetConstraintLevel(tab.GetType());
                if (constraintLevel == ConstraintLevel.Show)
                {
                    Items.Add(tab);
                    // Each shown tab below position 10 is activated in turn, so the last one in
                    // order stays active. With shown positions 1, 5 and 12, tab 5 ends up active.
                    if(tab.TabOrderPosition < 10)
                        ActivateItem(tab);
                }
            }
        }

        public ICommand ChangeTabCommand { get; private set; }
        public ICommand LookTabCommand { get; private set; }

        /// <summary>
        /// Sets the activated setting tab to the one corresponding to the interactor's element data context 
        /// </summary>
        /// <param name="args">The behavior command parameters</param>
        public void ChangeTab(ActivatedArgs args)
        {
            Execute.OnUIThread(() => ChangeTab(args.Interactor.Element));
        }

        private void LookTab(HasGazeChangedArgs hasGazeArgs)
        {
            //This function is the workaround for preventing that the tab control from losing gaze because we have a quickToggle button that are enabling gaze again after the main setting window is activated, 
            //by using the quickTogglebar any gaze set will be lost since the gaze is not connected to the main setting window one.
            if (hasGazeArgs.HasGaze)
            {
                Execute.OnUIThread(() =>
                {
                    // The cast throws if the element's templated parent is not a TabItem.
                    var tabPanel = ((TabItem)hasGazeArgs.Interactor.Element.TemplatedParent).FindAncestor<TabPanel>();

                    if (tabPanel == null)
                    {
                        return;
                    }

                    foreach (var child in tabPanel.Children.Cast<TabItem>())
                    {
                        if (child.IsSelected && !child.IsFocused)
                        {
                            child.Focus();
                        }
                    }
                });
            }
        }

        private void ChangeTab(FrameworkElement element)
        {
            // Elements whose data context is not a setting tab are ignored.
            if (element.DataContext is ISettingTabItem)
            {
                ActivateItem(element.DataContext as ISettingTabItem);
            }
        }
    }
}
