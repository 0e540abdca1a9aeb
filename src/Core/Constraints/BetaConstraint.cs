/*
 * Constraint that disables a setting while beta mode is off and removes the restriction while it
 * is on. It listens for user settings updates and raises Changed only when the beta flag actually
 * flips.
 */
using System;
using Tobii.EyeX.Interaction.Core.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Settings.Configuration;

namespace Tobii.EyeX.Interaction.Core.Constraints
{
    public class BetaConstraint : IConstraint
    {
        private readonly IUserSettings _userSettings;
        private bool _betaModeEnabled;

        public BetaConstraint(IUserSettings userSettings)
        {
            _userSettings = userSettings;
            // Cached so that settings updates that don't touch beta mode raise no Changed event.
            _betaModeEnabled = userSettings.BetaMode.Enabled;
            _userSettings.SettingsUpdated += (sender, e) =>
            {
                if (_userSettings.BetaMode.Enabled != _betaModeEnabled)
                {
                    _betaModeEnabled = !_betaModeEnabled;
                    Changed?.Invoke(this, EventArgs.Empty);
                }
            };
        }

        public event EventHandler Changed;

        /// <summary>
        /// Reads the live setting rather than the cached flag.
        /// </summary>
        public ConstraintLevel Level => _userSettings.BetaMode.Enabled ? ConstraintLevel.None : ConstraintLevel.Functional;
    }
}
