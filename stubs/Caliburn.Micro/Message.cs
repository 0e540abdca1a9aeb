// Stand-in for Caliburn.Micro (MVVM framework), written from its callers: the attached property Message.Attach calls a
// method of the element's DataContext: "Method" on the element's Click, "Event=Method" on the named event (several
// separated by ';'); a method that takes one parameter gets the event args.
using System;
using System.Windows;

namespace Caliburn.Micro
{
    public static class Message
    {
        public static readonly DependencyProperty AttachProperty = DependencyProperty.RegisterAttached(
            "Attach", typeof(string), typeof(Message), new PropertyMetadata(null, OnAttachChanged));

        public static string GetAttach(DependencyObject d)
        {
            return (string)d.GetValue(AttachProperty);
        }

        public static void SetAttach(DependencyObject d, string value)
        {
            d.SetValue(AttachProperty, value);
        }

        private static void OnAttachChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = (FrameworkElement)d;
            foreach (var message in ((string)e.NewValue).Split(';'))
            {
                var parts = message.Split('=');
                // Every element defaults to Click, whereas Caliburn.Micro picks each element
                // type's default event by convention.
                var eventInfo = element.GetType().GetEvent(parts.Length == 2 ? parts[0].Trim() : "Click");
                var methodName = parts[parts.Length - 1].Trim();
                Action<object, EventArgs> invoke = (sender, args) =>
                {
                    var target = element.DataContext;
                    var method = target.GetType().GetMethod(methodName);
                    method.Invoke(target, method.GetParameters().Length == 1 ? new object[] { args } : null);
                };
                eventInfo.AddEventHandler(element, Delegate.CreateDelegate(eventInfo.EventHandlerType, invoke.Target, invoke.Method));
            }
        }
    }
}
