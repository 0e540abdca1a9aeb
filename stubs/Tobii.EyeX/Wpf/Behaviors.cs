// Stand-in for the EyeX SDK WPF behaviors (Tobii.EyeX.Wpf): attached properties that make an element an interactor (gaze aware,
// activation and gaze commands). An event whose interactor id is an element's Name raises HasGazeChangedEvent and runs its commands.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Tobii.EyeX.Framework;

namespace Tobii.EyeX.Wpf
{
    public static class Behaviors
    {
        public static readonly DependencyProperty IsGazeAwareProperty = DependencyProperty.RegisterAttached(
            "IsGazeAware", typeof(bool), typeof(Behaviors), new PropertyMetadata(false, OnInteractorPropertyChanged));

        public static readonly DependencyProperty ActivatedCommandProperty = DependencyProperty.RegisterAttached(
            "ActivatedCommand", typeof(ICommand), typeof(Behaviors), new PropertyMetadata(null, OnInteractorPropertyChanged));

        public static readonly DependencyProperty HasGazeChangedCommandProperty = DependencyProperty.RegisterAttached(
            "HasGazeChangedCommand", typeof(ICommand), typeof(Behaviors), new PropertyMetadata(null, OnInteractorPropertyChanged));

        public static readonly RoutedEvent HasGazeChangedEvent = EventManager.RegisterRoutedEvent(
            "HasGazeChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Behaviors));

        private static readonly List<WeakReference<FrameworkElement>> _interactors = new List<WeakReference<FrameworkElement>>();

        static Behaviors()
        {
            WpfInteractorProvider.Delivered += (sender, e) => Application.Current.Dispatcher.BeginInvoke(new Action(() => Deliver(e)));
        }

        public static bool GetIsGazeAware(DependencyObject element)
        {
            return (bool)element.GetValue(IsGazeAwareProperty);
        }

        public static void SetIsGazeAware(DependencyObject element, bool value)
        {
            element.SetValue(IsGazeAwareProperty, value);
        }

        public static ICommand GetActivatedCommand(DependencyObject element)
        {
            return (ICommand)element.GetValue(ActivatedCommandProperty);
        }

        public static void SetActivatedCommand(DependencyObject element, ICommand value)
        {
            element.SetValue(ActivatedCommandProperty, value);
        }

        public static ICommand GetHasGazeChangedCommand(DependencyObject element)
        {
            return (ICommand)element.GetValue(HasGazeChangedCommandProperty);
        }

        public static void SetHasGazeChangedCommand(DependencyObject element, ICommand value)
        {
            element.SetValue(HasGazeChangedCommandProperty, value);
        }

        private static void OnInteractorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            _interactors.Add(new WeakReference<FrameworkElement>((FrameworkElement)d));
        }

        private static void Deliver(InteractionEvent interactionEvent)
        {
            _interactors.RemoveAll(reference => !reference.TryGetTarget(out _));
            var elements = _interactors
                .Select(reference => reference.TryGetTarget(out var element) ? element : null)
                .Where(element => element != null && element.Name == interactionEvent.InteractorId)
                .Distinct()
                .ToList();

            foreach (var element in elements)
            {
                var interactor = new WpfInteractor(element);
                foreach (var behavior in interactionEvent.Behaviors)
                {
                    if (behavior.TryGetGazeAwareEventParams(out var gazeParams))
                    {
                        element.RaiseEvent(new RoutedEventArgs(HasGazeChangedEvent, element));
                        Run(GetHasGazeChangedCommand(element), new HasGazeChangedArgs(gazeParams.HasGaze > 0, interactor));
                    }
                    else if (behavior.TryGetActivatableEventType(out var eventType) && eventType == ActivatableEventType.Activated)
                    {
                        Run(GetActivatedCommand(element), new ActivatedArgs(interactor));
                    }
                }
            }
        }

        private static void Run(ICommand command, object parameter)
        {
            if (command != null && command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }
    }
}
