// Stand-in for Caliburn.Micro (MVVM framework), written from its callers: the attached property View.Model attaches a
// view model to its element once the element is loaded (so that the model's OnViewReady runs). The element's
// DataContext is left to bindings: use DataContext="{Binding X}" View.Model="{Binding}".
using System.Windows;

namespace Caliburn.Micro
{
    public static class View
    {
        public static readonly DependencyProperty ModelProperty = DependencyProperty.RegisterAttached(
            "Model", typeof(object), typeof(View), new PropertyMetadata(null, OnModelChanged));

        public static object GetModel(DependencyObject d)
        {
            return d.GetValue(ModelProperty);
        }

        public static void SetModel(DependencyObject d, object value)
        {
            d.SetValue(ModelProperty, value);
        }

        /// <summary>
        /// The element is the view here; Caliburn.Micro instead locates a view for the model.
        /// </summary>
        private static void OnModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = (FrameworkElement)d;
            element.Loaded -= OnLoaded;
            if (element.IsLoaded)
            {
                OnLoaded(element, null);
            }
            else
            {
                element.Loaded += OnLoaded;
            }
        }

        private static void OnLoaded(object sender, RoutedEventArgs e)
        {
            var element = (FrameworkElement)sender;
            element.Loaded -= OnLoaded;
            (GetModel(element) as IViewAware)?.AttachView(element);
        }
    }
}
