/*
 * Derives beta mode from the user's release maturity level, which is read on each access. Beta
 * mode is on only for ExperimentalBeta.
 */
namespace Tobii.EyeX.Interaction.Settings.Configuration
{
    public class BetaModeSettings
    {
        private readonly IUserSettings _userSettings;

        public BetaModeSettings(IUserSettings userSettings)
        {
            _userSettings = userSettings;
        }

        public bool Enabled => _userSettings.ReleaseMaturityLevel == ReleaseMaturity.ExperimentalBeta;
    }
}
