// Stand-in for Tobii.EyeX.Integration.Framework (UI-automation library): the ids of test modules, items and item states.
namespace Tobii.EyeX.Integration.Framework
{
    public static class IntegrationIds
    {
        public const string TestModuleId_SettingsAboutTab = "SettingsAboutTab";
        public const string Settings_CheckForUpdates = "CheckForUpdates";
        public const string Settings_Troubleshoot = "Troubleshoot";
        public const string Settings_BetaFeedback = "BetaFeedback";
        public const string ButtonState_Enabled = "Enabled";
        public const string ButtonState_Disabled = "Disabled";
    }
}
