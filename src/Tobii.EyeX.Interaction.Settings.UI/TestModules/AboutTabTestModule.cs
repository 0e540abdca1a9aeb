/*
 * Lets integration tests query and press three buttons of the about settings tab through its view
 * model. Two dictionaries keyed by integration item ID hold an enabled check and a click action
 * for each item. ClickItem rejects unknown or disabled items, then queues the action on the UI
 * thread. GetTestModuleState turns the enabled check into an enabled or disabled state string.
 * Unknown IDs raise an IntegrationException with ERROR_FAILED.
 */
using System;
using System.Collections.Generic;
using Caliburn.Micro;
using Tobii.Common.Logging;
using Tobii.EyeX.Integration.Framework;
using Tobii.EyeX.Interaction.Settings.UI.ViewModels.Tabs;

namespace Tobii.EyeX.Interaction.Settings.UI.TestModules
{
    public class AboutTabTestModule : ITestModule
    {
        private readonly AboutSettingTabViewModel _aboutSettingTabViewModel;

        /// <summary>
        /// Also serves as the list of known items: both public methods reject any ID missing here
        /// before doing anything else.
        /// </summary>
        private Dictionary<string, Func<AboutSettingTabViewModel, bool>> _checkButtonIsEnabledForTestItem = new Dictionary<string, Func<AboutSettingTabViewModel, bool>>
        {
            {
                IntegrationIds.Settings_CheckForUpdates,
                (AboutSettingTabViewModel aboutTabViewModel) =>
                {
                    return aboutTabViewModel.CanCheckForUpdates;
                }
            },
            {
                IntegrationIds.Settings_Troubleshoot,
                (AboutSettingTabViewModel aboutTabViewModel) =>
                {
                    // Troubleshoot always reports as enabled, so it can never fail with
                    // ERROR_UI_ITEM_NOT_CLICKED.
                    return true;
                }
            },
            {
                IntegrationIds.Settings_BetaFeedback,
                (AboutSettingTabViewModel aboutTabViewModel) =>
                {
                    return aboutTabViewModel.IsBetaModeAvailable;
                }
            }
        };

        /// <summary>
        /// Needs the same keys as the enabled-check map. An item present there but missing here
        /// passes the enabled check and then fails with ERROR_FAILED.
        /// </summary>
        private Dictionary<string, Action<AboutSettingTabViewModel>> _clickButtonForTestItem = new Dictionary<string, Action<AboutSettingTabViewModel>>
        {
            {
                IntegrationIds.Settings_CheckForUpdates,
                (AboutSettingTabViewModel aboutTabViewModel) =>
                {
                    aboutTabViewModel.CheckForUpdates();
                }
            },
            {
                IntegrationIds.Settings_Troubleshoot,
                (AboutSettingTabViewModel aboutTabViewModel) =>
                {
                    aboutTabViewModel.ReportTroubleshoot();
                }
            },
            {
                IntegrationIds.Settings_BetaFeedback,
                (AboutSettingTabViewModel aboutTabViewModel) =>
                {
                    aboutTabViewModel.ReportBetaExperiences();
                }
            }
        };

        #region ctor

        public AboutTabTestModule(AboutSettingTabViewModel aboutSettingTabViewModel)
        {
            _aboutSettingTabViewModel = aboutSettingTabViewModel;
        }

        #endregion ctor

        #region Implementation of ITestModule

        public void Dispose()
        {
            
        }

        public void ClickItem(string item)
        {
            this.LogInfo($"IntegrationTests: ClickItem {item}");

            if (!_checkButtonIsEnabledForTestItem.ContainsKey(item))
            {
                this.LogInfo("was not found");
                throw new IntegrationException(Result.ERROR_FAILED);
            }

            // The enabled check reads view-model properties on the caller's thread. Only the click
            // itself is moved to the UI thread.
            bool canClick = _checkButtonIsEnabledForTestItem[item](_aboutSettingTabViewModel);
            if (!canClick)
            {
                // A known but disabled item fails here; for example, CheckForUpdates while
                // CanCheckForUpdates is false.
                throw new IntegrationException(Result.ERROR_UI_ITEM_NOT_CLICKED);
            }

            if (!_clickButtonForTestItem.ContainsKey(item))
            {
                this.LogInfo("was not found in list of click actions");
                throw new IntegrationException(Result.ERROR_FAILED);
            }
        

            // Queued and not awaited, so ClickItem returns before the click runs, and exceptions
            // thrown by the action never reach the caller.
            Execute.OnUIThreadAsync(() =>
            {
                _clickButtonForTestItem[item](_aboutSettingTabViewModel);
            });
        }

        public string GetTestModuleState(string item)
        {
            this.LogInfo($"IntegrationTests: GetTestModuleState of {item}");

            if (!_checkButtonIsEnabledForTestItem.ContainsKey(item))
            {
                throw new IntegrationException(Result.ERROR_FAILED);
            }

            bool isItemEnabled = _checkButtonIsEnabledForTestItem[item](_aboutSettingTabViewModel);
            if (!isItemEnabled)
            {
                // Same check as ClickItem, so a Disabled state here means a click on that item
                // would fail with ERROR_UI_ITEM_NOT_CLICKED.
                return IntegrationIds.ButtonState_Disabled;
            }

            return IntegrationIds.ButtonState_Enabled;
        }

        public string TestModuleId { get { return IntegrationIds.TestModuleId_SettingsAboutTab; }  }

        #endregion Implementation of ITestModule

    }
}
