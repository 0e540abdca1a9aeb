/*
 * Factory for beta constraints; each constraint it creates shares the injected user settings.
 */
using Tobii.EyeX.Interaction.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;
using Tobii.EyeX.Interaction.Settings.Configuration;

namespace Tobii.EyeX.Interaction.Core.Constraints
{
    public class BetaConstraintFactory : IConstraintFactory<BetaConstraintAttribute>
    {
        private readonly IUserSettings _userSettings;

        public BetaConstraintFactory(IUserSettings userSettings)
        {
            _userSettings = userSettings;
        }

        public IConstraint CreateConstraint(BetaConstraintAttribute attribute)
        {
            // Nothing on the attribute is used; every call builds a new constraint with its own
            // settings subscription.
            return new BetaConstraint(_userSettings);
        }
    }
}
