/*
 * Adds an attached boolean property that makes a FrameworkElement take keyboard focus when gaze
 * moves onto it. Setting the property to true marks the element as gaze-aware and listens for its
 * gaze-changed event. Setting it to false turns gaze awareness off and removes the listener.
 */
using Tobii.EyeX.Wpf;
using System.Windows;
using System.Windows.Input;

namespace Tobii.EyeX.Interaction.Settings.UI.Utilities
{
    public class WhenLookingAtElement
    {
        /// <summary>
        /// The property is not inherited, so only the element it is set on becomes gaze-aware. Its
        /// default of false means nothing happens until it is set.
        /// </summary>
        public static readonly DependencyProperty SetKeyboardFocusProperty =
        DependencyProperty.RegisterAttached("SetKeyboardFocus",
        typeof(bool), typeof(WhenLookingAtElement),
            new FrameworkPropertyMetadata(false, KeyboardFocusOnGazeChanged) { Inherits = false });

        public static bool GetSetKeyboardFocus(DependencyObject obj)
        {
            return (bool)obj.GetValue(SetKeyboardFocusProperty);
        }
        public static void SetSetKeyboardFocus(DependencyObject obj, bool value)
        {
            obj.SetValue(SetKeyboardFocusProperty, value);
        }

        private static void KeyboardFocusOnGazeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = d as FrameworkElement;
            // Only FrameworkElement targets are handled; the property can be set on any other
            // DependencyObject, but it has no effect there.
            if (element == null)
            {
                return;
            }
            var isGazeAware = (bool)e.NewValue;
            Behaviors.SetIsGazeAware(element, isGazeAware);

            if (isGazeAware)
            {
                element.AddHandler(Behaviors.HasGazeChangedEvent, new RoutedEventHandler(OnGaze));
            }
            else
            {
                // A new delegate to the same static method compares equal to the one that was
                // added, so this removes the earlier registration.
                element.RemoveHandler(Behaviors.HasGazeChangedEvent, new RoutedEventHandler(OnGaze));
            }
        }

        // Triggered when the gaze on the element changes.
        // Setting focus to the element.
        private static void OnGaze(object sender, RoutedEventArgs e)
        {
            var element = sender as IInputElement;
            if (element != null)
            {
                // Keyboard.Focus has no effect on an element that is not focusable, so focusable
                // is forced on first. The handler does not check the new gaze state, so any
                // gaze-changed event moves focus here.
                element.Focusable = true;
                Keyboard.Focus(element);
            }
        }
    }
}
