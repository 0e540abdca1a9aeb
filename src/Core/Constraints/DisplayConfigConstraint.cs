/*
 * Constraint driven by two engine states, display count and display dimmability, each watched by
 * an observer whose Changed event is forwarded. Only the display count affects the level;
 * dimmability is reported only as a justification. Justifications are computed afresh on each
 * enumeration, so they reflect the current state.
 */
using System;
using System.Collections.Generic;
using Tobii.EyeX.Interaction.Core.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Foundation.States;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl;
using Tobii.EyeX.Model;

namespace Tobii.EyeX.Interaction.Core.Constraints
{
    public class DisplayConfigConstraint : IJustifyingEnumerableConstraint<DisplayConfig>
    {
        private readonly ExtendedEngineStateObserver<int> _displayCount;
        private readonly ExtendedEngineStateObserver<bool> _displayDimmable;

        public DisplayConfigConstraint(IContext context)
        {
            _displayCount = new ExtendedEngineStateObserver<int>(context, "display.count");
            _displayDimmable = new ExtendedEngineStateObserver<bool>(context, "display.dimmable");
            _displayCount.Changed += (sender, e) => Changed?.Invoke(this, EventArgs.Empty);
            _displayDimmable.Changed += (sender, e) => Changed?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler Changed;

        /// <summary>
        /// More than one display disables the setting (Functional) without hiding it.
        /// </summary>
        public ConstraintLevel Level => HasMultipleDisplays ? ConstraintLevel.Functional : ConstraintLevel.None;

        public IEnumerable<DisplayConfig> Justifications
        {
            get
            {
                if (HasMultipleDisplays)
                {
                    yield return DisplayConfig.MultipleDisplays;
                }

                // An invalid dimmability reading produces no justification; only a valid false
                // reports ScreenManipulationNotPossible. For example, one display that is not
                // dimmable gives level None with that single justification.
                var dimmable = _displayDimmable.Value;
                if (dimmable.IsValid && !dimmable.Value)
                {
                    yield return DisplayConfig.ScreenManipulationNotPossible;
                }
            }
        }

        /// <summary>
        /// For example, a count of 2 is true, while 1 or 0 is false.
        /// </summary>
        private bool HasMultipleDisplays => _displayCount.Value.Value > 1;
    }
}
