/*
 * Key-binding observer for the guest calibration binding's state path, inheriting reading, change
 * events and Reset.
 */
using Tobii.EyeX.Model;

namespace Tobii.EyeX.Interaction.Foundation.States
{
    public class GuestCalibrationBindingStateObserver : KeyBindingStateObserver
    {
        public GuestCalibrationBindingStateObserver(IContext context)
            : base(context, "keyBindings.guestCalibration")
        {
        }
    }
}
