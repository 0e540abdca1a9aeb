using System.Collections.ObjectModel;
using Caliburn.Micro;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels.SettingsItem;

namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.Tabs
{
    public abstract class SettingTabViewModelBase : Screen, ISettingTabItem
    {
        protected SettingTabViewModelBase()
        {
            // Created once here; the private setter keeps views bound to this single instance.
            SettingsItems = new ObservableCollection<ISettingItem>();
        }

        /// <summary>
        /// Gets the tab order position, tabs with lower order position are displayed first on the tab strip.
        /// </summary>
        public int TabOrderPosition { get; protected set; }

        /// <summary>
        /// Gets the settings items.
        /// </summary>
        public ObservableCollection<ISettingItem> SettingsItems { get; private set; }

        /// <summary>
        /// Refreshes all items.
        /// </summary>
        protected virtual void RefreshItems()
        {
            // Items not derived from PropertyChangedBase are skipped; Refresh tells bindings that
            // every property changed.
            foreach (var refreshable in SettingsItems)
            {
                (refreshable as PropertyChangedBase)?.Refresh();
            }
        }

        protected abstract void RegisterSettingsItems();
    }
}
