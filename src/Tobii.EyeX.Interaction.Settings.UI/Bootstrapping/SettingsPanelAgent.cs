/*
 * Filters interaction events before the WPF interactor agent base handles them. While gaze-aware
 * events are disabled, any event that carries gaze or activation focus is dropped, and every other
 * event passes through. EnableGazeAwareEvents and DisableGazeAwareEvents flip one flag that
 * HandleEvent reads on each event. The flag starts as true, so nothing is filtered until Disable
 * is called.
 */
using Tobii.EyeX.Framework;
using Tobii.EyeX.Model;
using Tobii.EyeX.Wpf;

namespace Tobii.EyeX.Interaction.Settings.UI.Bootstrapping
{
    public class SettingsPanelAgent : WpfInteractorAgent
    {
        private bool _gazeAwareEventsEnabled = true;

        public SettingsPanelAgent()
            : base("TobiiEyeXSettingsPanel", new WpfInteractorProvider()) {}

        public void EnableGazeAwareEvents()
        {
            _gazeAwareEventsEnabled = true;
        }
        
        public void DisableGazeAwareEvents()
        {
            _gazeAwareEventsEnabled = false;
        }
        
        #region Hack to get Settings Panel to get the GazeFocusChanged to update

        public void ActivateBegin() {}
        public void ActivateEnd() {}
        
        #endregion
        
        protected override void HandleEvent(InteractionEvent interactionEvent)
        {
            // Because of short-circuit evaluation, the behavior scan runs only while events are
            // disabled, so the enabled path costs nothing extra.
            if (!_gazeAwareEventsEnabled && IsGazeAwareEventHasGaze(interactionEvent))
            {
                return;
            }

            base.HandleEvent(interactionEvent);
        }
        
        /// <summary>
        /// Returns true at the first behavior showing gaze. That is either an activatable behavior
        /// with activation or tentative activation focus above zero, or a gaze-aware behavior with
        /// HasGaze above zero. It returns false when no behavior matches, including when there are
        /// no behaviors.
        /// </summary>
        private bool IsGazeAwareEventHasGaze(InteractionEvent interactionEvent)
        {
            foreach (var behavior in interactionEvent.Behaviors)
            {
                if (behavior.BehaviorType == BehaviorType.Activatable)
                {
                    // Activated events are skipped, as are behaviors whose event type or focus
                    // parameters cannot be read. Only activation focus changes can mark an
                    // activatable behavior as carrying gaze.
                    if (!behavior.TryGetActivatableEventType(out var eventType) ||
                        eventType == ActivatableEventType.Activated ||
                        !behavior.TryGetActivationFocusChangedEventParams(out var activationFocusEventParams))
                    {
                        continue;
                    }

                    if (activationFocusEventParams.HasActivationFocus > 0 || activationFocusEventParams.HasTentativeActivationFocus > 0)
                    {
                        return true;
                    }
                }

                if (behavior.BehaviorType == BehaviorType.GazeAware &&
                    behavior.TryGetGazeAwareEventParams(out var gazeAwareEventParams) &&
                    gazeAwareEventParams.HasGaze > 0)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
